/*
 * Collects SQL statements per connection string and runs them in batches on a background worker
 * thread. AddTask appends statements to a per-connection list under the dic lock; when a list
 * grows past 100 entries, or when Flush or Close calls FlushTask, the list is joined into one
 * newline-separated batch and queued as a {connection string, sql} pair. The worker started by the
 * static constructor polls the queue each second, dequeues under the queue lock and runs each
 * batch through SqlHelper.ExecuteNonQuery, logging failures. Flush waits until the queue is empty
 * and no batch is running; Close waits 30 seconds after the queue empties and then aborts the
 * workers.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using System.Threading;
using Calratec.Framework.Infrastructure.Helper;

namespace Calratec.Framework.Domain.Helper
{
    public class SqlHelperTask
    {

        /// <summary>
        /// Each item is an object[] of {connection string, joined SQL}.
        /// </summary>
        private static Queue<object> queObject = new Queue<object>();

        private static List<Thread> threadLst = new List<Thread>();

        static readonly int maxThreadCount = 1;

        /// <summary>
        /// Counts batches taken off the queue but not yet finished; it is raised under the queue
        /// lock before Dequeue, so Flush never sees an empty queue and a zero count while a batch
        /// is still in hand.
        /// </summary>
        private static int runningCount = 0;

        /// <summary>
        /// Statements per connection string that have not yet been queued.
        /// </summary>
        private static Dictionary<string, List<string>> dic =
            new Dictionary<string, List<string>>();

        /// <summary>
        /// Background threads do not keep the process alive, so batches still pending at exit are
        /// lost unless Flush or Close runs first.
        /// </summary>
        static SqlHelperTask()
        {
            for (int i = 0; i < maxThreadCount; i++)
            {
                Thread trd = new Thread(new ThreadStart(ForDoTask));
                trd.IsBackground = true;
                trd.Start();
                threadLst.Add(trd);
            }
        }

        public static void Close()
        {
            FlushTask();

            while (true)
            {
                try
                {
                    if (!(queObject.Count > 0))
                    {
                        System.Threading.Thread.Sleep(30000);
                        foreach (Thread trd in threadLst)
                        {
                            if (trd != null)
                            {
                                try
                                {
                                    trd.Abort();
                                }
                                catch
                                { }
                            }
                        }
                        return;
                    }
                }
                catch
                { }

            }
        }

        private static void ForDoTask()
        {
            while (true)
            {
                try
                {
                    while (queObject.Count > 0)
                    {
                        object obj = null;
                        lock (queObject)
                        {
                            Interlocked.Increment(ref runningCount);
                            try
                            {
                                obj = queObject.Dequeue();
                            }
                            catch { }
                        }
                        // DoTask catches its own exceptions, so the decrement after it runs for
                        // each dequeued item.
                        DoTask(obj);
                        Interlocked.Decrement(ref runningCount);
                    }
                }
                catch
                {
                }
                System.Threading.Thread.Sleep(1000);
            }

        }

        public static void Flush()
        {
            FlushTask();

            while (true)
            {
                try
                {
                    if (queObject.Count > 0 || Thread.VolatileRead(ref runningCount) > 0)
                    {
                        System.Threading.Thread.Sleep(50);
                    }
                    else
                    {
                        try
                        {
                            queObject.TrimExcess();
                        }
                        catch
                        { }
                        break;
                    }
                }
                catch
                {
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Moves every pending list into the queue, including empty ones, which become empty
        /// strings that DoTask skips.
        /// </summary>
        private static void FlushTask()
        {
            try
            {
                lock (dic)
                {
                    foreach (string key in new List<string>(dic.Keys))
                    {
                        lock (queObject)
                        {
                            queObject.Enqueue(new object[] { key, GetSql(dic[key]) });
                        }
                        dic[key] = new List<string>();
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// The first statement for a connection only creates its list; the 101st statement pushes
        /// the count to 101 and sends all 101 as one batch, leaving an empty list behind.
        /// </summary>
        public static void AddTask(string sqlCon, string sql)
        {
            lock (dic)
            {
                if (dic.ContainsKey(sqlCon))
                {
                    dic[sqlCon].Add(sql);

                    if (dic[sqlCon].Count > 100)
                    {
                        lock (queObject)
                        {
                            try
                            {
                                lock (queObject)
                                {
                                    queObject.Enqueue(new object[] { sqlCon, GetSql(dic[sqlCon]) });
                                }
                                dic[sqlCon] = new List<string>();
                            }
                            catch
                            { }
                        }
                    }
                }
                else
                {
                    dic.Add(sqlCon, new List<string>() { sql });
                }

            }
        }

        /// <summary>
        /// Puts each statement on its own line so a whole batch runs as one command text.
        /// </summary>
        private static string GetSql(List<string> lst)
        {
            StringBuilder builder = new StringBuilder();

            foreach (string _sql in lst)
            {
                builder.AppendLine(_sql);
            }

            return builder.ToString();
        }

        /// <summary>
        /// A failed batch is logged and dropped, not retried.
        /// </summary>
        private static void DoTask(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                object[] datas = (object[])obj;

                string sqlCon = (string)datas[0];
                string sql = (string)datas[1];

                if (string.IsNullOrEmpty(sql))
                {
                    return;
                }

                SqlHelper.ExecuteNonQuery(sqlCon, CommandType.Text, sql, null);
                return;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteError(typeof(SqlHelperTask), ex);
            }
        }
    }
}
