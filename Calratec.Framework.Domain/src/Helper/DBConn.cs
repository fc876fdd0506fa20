/*
 * Reads the connection string named CalratecDbConn from configuration and exposes it through the
 * static property strConn.
 */
using System.Data;
using Calratec.Framework.Domain.Repositories;

using Calratec.Framework.Infrastructure.Extension;

namespace Calratec.Framework.Domain.Helper
{
    public class DBConn
    {
        public static string strConn
        {
            get
            {
                IDbConnection con = null;
                string _calratecDbCls = "";
                string _calratecDbConn = "";

                _calratecDbCls = Calratec.Framework.Infrastructure.Extension.StringExtension.ValueOfAppSetting("calratecDbCls");
                _calratecDbConn = Calratec.Framework.Infrastructure.Extension.StringExtension.ValueOfConnectionString("CalratecDbConn");

                // The value goes back exactly as read, with no empty or null check here, so
                // callers get the lookup result unchanged.
                return _calratecDbConn;

            }
        }

    }
}
