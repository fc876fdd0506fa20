/*
 * Receives multipart uploads and writes the first posted file into a per-day folder under the site
 * root, named by a fresh GUID. PostUpload and PostUploadmini store the bytes as they arrive.
 * PostUploadCompress decodes the file as an image and re-encodes it through Compress. Each of them
 * derives the stored extension from the client's file name and checks it with IsScriptExtension
 * before writing. Successes return the site-relative path and generated name through
 * SuccessResult, and rejected or empty requests also go through SuccessResult, with
 * ResultCode.Error.
 */
using Calratec.Framework.WebApi.Models;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Cors;
using SS.WebApi.Models;

namespace Calratec.Framework.WebApi.Controllers
{
    public class UploadController : BaseController
    {
        /// <summary>
        /// 网站会当作程序执行的文件类型（按前缀比较），不保存
        /// </summary>
        private static readonly string[] ScriptExtensions = { ".asp", ".asa", ".ascx", ".ashx", ".asmx", ".axd", ".cer", ".cdx", ".config", ".cshtml", ".vbhtml", ".svc", ".soap", ".rem", ".shtm", ".stm", ".exe", ".dll", ".bat", ".cmd" };

        private static bool IsScriptExtension(string extension)
        {
            // Matching is by prefix on the lowercased extension, so longer extensions are caught
            // too: ".ASPX" lowers to ".aspx", which starts with ".asp", and ".asax" starts with
            // ".asa". ".png" matches no entry and passes. An empty string matches nothing.
            return ScriptExtensions.Any(item => extension.ToLower().StartsWith(item, StringComparison.Ordinal));
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <returns></returns>
        [EnableCors(origins: "*", headers: "*", methods: "*")]
        [HttpPost]
        public HttpResponseMessage PostUpload()
        {
            // Returns the error result when the request carries no file fields at all.
            if (HttpContext.Current.Request.Files.AllKeys.Any())
            {
                //项目下文件夹
                var wwwPath = System.Web.Hosting.HostingEnvironment.MapPath("~/");
                //第一个文件
                var httpPostedFile = HttpContext.Current.Request.Files;
                if (httpPostedFile != null && httpPostedFile.Count > 0)
                {
                    // Only the first file is handled, and any further files in the same request
                    // are ignored.
                    var cur = httpPostedFile[0];
                    //生成文件名
                    var guid = Guid.NewGuid().ToString();
                    // The last dot is used, so "a.tar.gz" yields ".gz". The index is -1 when the
                    // name has no dot.
                    int extensionIndex = cur.FileName.LastIndexOf(".");
                    // Day folders use the server's local clock, so uploads near midnight are filed
                    // by server time.
                    var date = DateTime.Now.ToString("yyyyMMdd");//日期
                    var path = wwwPath + "/File/" + date;
                    // The folder is created before the extension check, so it can exist even when
                    // this upload is then rejected.
                    if (!Directory.Exists(path))//判断是否存在
                    {
                        Directory.CreateDirectory(path);//当路径不存时，创建路径                 
                    }
                    var extension = extensionIndex >= 0 ? cur.FileName.Substring(extensionIndex).ToLower() : "";//文件格式

                    // A name without a dot ("README") or ending in one ("scan.") is stored as
                    // ".png", while "Photo.JPG" becomes ".jpg".
                    if (string.IsNullOrEmpty(extension) || extension == ".")
                    {
                        extension = ".png";
                    }
                    if (IsScriptExtension(extension))
                    {
                        return SuccessResult("文件格式不正确", ResultCode.Error);
                    }

                    // The GUID stem keeps uploads with the same client name apart, and only the
                    // extension comes from the client.
                    var path1 = path + "/" + guid + extension;
                    cur.SaveAs(path1);
                    // Path is relative to the site root with forward slashes and mirrors the
                    // folder written above, e.g. /File/<day>/<guid>.jpg.
                    return SuccessResult(new { Path = "/File/" + date + "/" + guid + extension, name = guid + extension }, code: ResultCode.Success);
                }
            }
            // An empty payload with ResultCode.Error signals that nothing was stored.
            return SuccessResult("", code: ResultCode.Error);
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <returns></returns>
        [EnableCors(origins: "*", headers: "*", methods: "*")]
        [HttpPost]
        [AllowAnonymous]
        public HttpResponseMessage PostUploadmini()
        {
            // Same steps and results as PostUpload. The only difference in the code here is the
            // [AllowAnonymous] attribute on this action.
            if (HttpContext.Current.Request.Files.AllKeys.Any())
            {
                //项目下文件夹
                var wwwPath = System.Web.Hosting.HostingEnvironment.MapPath("~/");
                //第一个文件
                var httpPostedFile = HttpContext.Current.Request.Files;
                if (httpPostedFile != null && httpPostedFile.Count > 0)
                {
                    var cur = httpPostedFile[0];
                    //生成文件名
                    var guid = Guid.NewGuid().ToString();
                    int extensionIndex = cur.FileName.LastIndexOf(".");
                    var date = DateTime.Now.ToString("yyyyMMdd");//日期
                    var path = wwwPath + "/File/" + date;
                    if (!Directory.Exists(path))//判断是否存在
                    {
                        Directory.CreateDirectory(path);//当路径不存时，创建路径                 
                    }
                    var extension = extensionIndex >= 0 ? cur.FileName.Substring(extensionIndex).ToLower() : "";//文件格式

                    if (string.IsNullOrEmpty(extension) || extension == ".")
                    {
                        extension = ".png";
                    }
                    if (IsScriptExtension(extension))
                    {
                        return SuccessResult("文件格式不正确", ResultCode.Error);
                    }

                    var path1 = path + "/" + guid + extension;
                    cur.SaveAs(path1);
                    return SuccessResult(new { Path = "/File/" + date + "/" + guid + extension, name = guid + extension }, code: ResultCode.Success);
                }
            }
            return SuccessResult("", code: ResultCode.Error);
        }

        /// <summary>
        /// 压缩上传文件
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostUploadCompress()
        {
            if (HttpContext.Current.Request.Files.AllKeys.Any())
            {
                var httpPostedFile = HttpContext.Current.Request.Files;
                if (httpPostedFile != null && httpPostedFile.Count > 0)
                {
                    var pic = httpPostedFile[0];

                    // The buffer is sized from the declared ContentLength and filled from the
                    // posted stream before any decoding.
                    byte[] fileBytes = new byte[pic.ContentLength];
                    pic.InputStream.Read(fileBytes, 0, pic.ContentLength);
                    // GDI+ needs the source stream to stay open for the Bitmap's whole life, so
                    // the MemoryStream stays in scope until Compress has saved the image. Decoding
                    // happens before any folder or path work.
                    using (MemoryStream ms = new MemoryStream(fileBytes))
                    using (Bitmap bitmap = new Bitmap(ms))
                    {
                        Image image = bitmap;

                        //项目下文件夹
                        var wwwPath = System.Web.Hosting.HostingEnvironment.MapPath("~/");

                        var guid = Guid.NewGuid().ToString();
                        int extensionIndex = pic.FileName.LastIndexOf(".");
                        var date = DateTime.Now.ToString("yyyyMMdd");//日期
                        var path = wwwPath + "/File/" + date;
                        if (!Directory.Exists(path))//判断是否存在
                        {
                            Directory.CreateDirectory(path);//当路径不存时，创建路径                 
                        }
                        // Unlike the other uploads, the extension keeps its case and gets no
                        // ".png" default. "IMG.JPG" is stored as <guid>.JPG, and a name without a
                        // dot is stored with no extension. IsScriptExtension lowercases on its
                        // own, so the check still applies.
                        var extension = extensionIndex >= 0 ? pic.FileName.Substring(extensionIndex) : "";
                        if (IsScriptExtension(extension))
                        {
                            return SuccessResult("文件格式不正确", ResultCode.Error);
                        }

                        var path1 = path + "/" + guid + extension;//c:\demo\gdsfds.jpg
                        // Compress writes JPEG data whenever a JPEG codec is found, whatever the
                        // extension, so a file posted as "x.png" is saved as <guid>.png holding
                        // JPEG bytes.
                        var result = Compress(image, path1, 90);
                        // When reached, result is true, since Compress either returns true or
                        // throws.
                        return SuccessResult(new { Path = "/File/" + date + "/" + guid + extension, name = guid + extension, result = result }, code: ResultCode.Success);
                    }
                }
            }
            return SuccessResult("", code: ResultCode.Error);
        }

        /// <summary>
        ///  压缩保存图片
        /// </summary>
        /// <param name="SourceImage"></param>
        /// <param name="outPath"></param>
        /// <param name="quality"></param>
        /// <returns></returns>
        private bool Compress(System.Drawing.Image SourceImage, string outPath, int quality)
        {

            // Used only as the fallback format when no JPEG codec is found below.
            ImageFormat tFormat = SourceImage.RawFormat;
            EncoderParameters ep = new EncoderParameters();
            long[] qualityValues = new long[1];
            qualityValues[0] = quality;//设置压缩的比例1-100
            EncoderParameter eParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qualityValues);
            ep.Param[0] = eParam;

            #region 源码
            // Walks the decoder list and matches on the description "JPEG". The first match is
            // then passed to Save as the codec.
            ImageCodecInfo[] arrayIci = ImageCodecInfo.GetImageDecoders();//获得包含有关内置图像编码解码器的信息的ImageCodeInfo 对象。
            ImageCodecInfo jpegIcIinfo = null;
            for (int x = 0; x < arrayIci.Length; x++)
            {
                if (arrayIci[x].FormatDescription.Equals("JPEG"))
                {
                    jpegIcIinfo = arrayIci[x];
                    break;
                }
            }
            if (jpegIcIinfo != null)
            {
                SourceImage.Save(outPath, jpegIcIinfo, ep);//dFile是压缩后的新路径
            }
            else
            {
                // Without a JPEG codec, the image is re-saved in its original format and the
                // quality parameter is not applied.
                SourceImage.Save(outPath, tFormat);
            }

            return true;
            #endregion
        }

        /// <summary>
        /// 按比例缩放图片
        /// </summary>
        /// <param name="SourceImage">原图</param>
        /// <param name="TargetWidth">新图片宽度</param>
        /// <param name="TargetHeight">新图片高度</param>
        /// <returns></returns>
        private Image ZoomPicture(Image SourceImage, int TargetWidth, int TargetHeight)
        {
            //等比计算图片宽度高度
            int width = TargetWidth;
            // Height follows the source aspect ratio from TargetWidth alone, and TargetHeight is
            // not read. For example, an 800x600 source with TargetWidth 400 gives 400/800*600 =
            // 300. Decimal math keeps the fractional ratio, and Convert.ToInt32 rounds half to
            // even.
            int height = Convert.ToInt32((Convert.ToDecimal(TargetWidth) / Convert.ToDecimal(SourceImage.Width)) * SourceImage.Height);

            ImageFormat tFormat = SourceImage.RawFormat;
            Bitmap KiResultImage = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(KiResultImage);
            // The white fill shows through wherever the source has transparent pixels.
            g.Clear(Color.White);

            g.DrawImage(SourceImage, 0, 0, width, height);

            // The source is disposed here, so callers must not use it afterwards and own the
            // returned bitmap instead.
            SourceImage.Dispose();
            return KiResultImage;
        }
    }
}
