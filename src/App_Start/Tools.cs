/*
 * Connects JSON key/value parameter lists to SQL Server stored procedures, an external SOAP
 * client, file storage and file encryption. Each public method deserializes a JSON array of
 * Parametro and picks entries by paramkey. EncryptDecrypt calls genericGet to fetch a tender's key
 * before it touches files under CMDCFGConfiguration.FilesRoot. RelativeName checks file names
 * taken from parameters. Failures come back as values: an error table, false with a message, or a
 * stack-trace string.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using TCS.WS.Helpers;

namespace RestApi.App_Start
{
    public class Tools
    {
        /// <summary>
        /// One entry of the JSON parameter array, matched by paramkey.
        /// </summary>
        public class Parametro
        {
            public string paramkey { get; set; }
            public string paramvalue { get; set; }
        }

        /// <summary>
        /// Returns the name unchanged or throws ArgumentException, and null passes through. It
        /// rejects rooted paths and any segment, split on '\\' or '/', that after trimming spaces
        /// starts with ".." and holds only dots and spaces: "a/../b" and "..." throw, while "..x"
        /// passes.
        /// </summary>
        private static string RelativeName(string name)
        {
            if (name == null)
                return name;
            if (Path.IsPathRooted(name) || name.Split('\\', '/').Any(s => s.Trim().StartsWith("..") && s.Trim(' ', '.').Length == 0))
                throw new ArgumentException("Nome file non valido: " + name);
            return name;
        }

        /// <summary>
        /// GET or POST runs the stored procedure named by "controller", with every other pair as an
        /// @-prefixed parameter; EXT calls the SOAP client. Any exception, including a missing
        /// "action" entry, returns a one-row table with err_code "RSTERR", the message and the
        /// stack trace.
        /// </summary>
        public static DataTable genericGet(string parameters)
        {
            DataTable t = new DataTable();

            // Opened before the try so every branch, the catch included, can close it; a failure
            // to open is not caught here.
            SqlConnection cnn = new SqlConnection(CMDCFGConfiguration.ConnectionString);
            cnn.Open();

            try
            {
                Parametro[] objParameters = JsonConvert.DeserializeObject<Parametro[]>(parameters);
                Parametro p = objParameters.FirstOrDefault(e => e.paramkey == "action");
                Parametro p2 = objParameters.FirstOrDefault(e => e.paramkey == "controller");
                if (p.paramvalue != "EXT")
                {
                    if (p.paramvalue != "GET" && p.paramvalue != "POST")
                        throw new Exception("Action non prevista: " + p.paramvalue);

                    var cmd = new SqlCommand(p2.paramvalue, cnn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    foreach (Parametro pa in objParameters)
                    {
                        if (pa.paramkey != "action" && pa.paramkey != "controller")
                            cmd.Parameters.AddWithValue("@" + pa.paramkey, pa.paramvalue);
                    }
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(t);
                    cnn.Close();
                    cnn.Dispose();
                }
                else
                {
                    string Param = string.Empty;
                    // The controller value has the form "service;method", e.g.
                    // "WSdfonline;DispArt". An unmatched name leaves t empty, and a value without
                    // ';' throws on WsParam[1] and yields the error table.
                    string[] WsParam = p2.paramvalue.Split(';');

                    switch (WsParam[0])
                    {
                        case "WSdfonline":
                            WSdfonline.WSdfonline objWS = new WSdfonline.WSdfonline();

                            switch (WsParam[1])
                            {
                                case "DispArt":
                                    // Param ends as the value of the last pair other than action
                                    // and controller, so only one argument reaches the SOAP
                                    // method.
                                    foreach (Parametro pa in objParameters)
                                    {
                                        if (pa.paramkey != "action" && pa.paramkey != "controller")
                                            Param = pa.paramvalue;
                                    }
                                    objWS = new WSdfonline.WSdfonline();
                                    t = objWS.DispArt(Param);
                                    break;
                                case "PrevisioneArrivi":
                                    foreach (Parametro pa in objParameters)
                                    {
                                        if (pa.paramkey != "action" && pa.paramkey != "controller")
                                            Param = pa.paramvalue;
                                    }
                                    objWS = new WSdfonline.WSdfonline();
                                    t = objWS.PrevisioneArrivi(Param);
                                    break;
                            }
                            break;
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
            }
            catch (Exception ex)
            {
                t = new DataTable();
                t.Columns.Add("err_code", Type.GetType("System.String"));
                t.Columns.Add("err_description", Type.GetType("System.String"));
                t.Columns.Add("err_message", Type.GetType("System.String"));
                t.Rows.Add();
                t.Rows[0]["err_code"] = "RSTERR";
                t.Rows[0]["err_description"] = ex.Message;
                t.Rows[0]["err_message"] = ex.StackTrace;
                cnn.Close();
                cnn.Dispose();
            }
            return t;
        }

        /// <summary>
        /// Writes data to FilesRoot joined with the checked "filename" value. A missing entry
        /// passes null through RelativeName, so the target is FilesRoot alone. On failure it
        /// returns false and ErrorMessage holds the stack trace, not the message.
        /// </summary>
        public static bool FileUpload(byte[] data, string parameters, ref string ErrorMessage)
        {
            try
            {
                Parametro[] objParameters = JsonConvert.DeserializeObject<Parametro[]>(parameters);
                Parametro p = objParameters.FirstOrDefault(e => e.paramkey == "filename");


                string fullpathfile = CMDCFGConfiguration.FilesRoot;
                ErrorMessage = "";
                FileUploadClass fuc = new FileUploadClass();
                fuc.FileUpload(data, true, fullpathfile + RelativeName(p?.paramvalue));

                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.StackTrace;
                return false;
            }
        }

        /// <summary>
        /// Fetches the tender whose Id is the last "idgara" value through the GareGet procedure and
        /// uses its TenderKey as the password. Any action other than "Encrypt" decrypts. Returns
        /// "true", "TooSoon", or an exception's stack trace.
        /// </summary>
        public static object EncryptDecrypt(string parameters, string action)
        {
            try
            {
                Parametro[] objParameters = JsonConvert.DeserializeObject<Parametro[]>(parameters);
                Parametro p = objParameters.FirstOrDefault(e => e.paramkey == "filename");
                string id = string.Empty;
                foreach (Parametro pa in objParameters)
                {
                    if (pa.paramkey == "idgara") { id = pa.paramvalue; }
                }



                string fullpathfile = CMDCFGConfiguration.FilesRoot;
                List<Parametro> listaparm = new List<Parametro>();
                listaparm.Add(new Parametro { paramkey = "action", paramvalue = "GET" });
                listaparm.Add(new Parametro { paramkey = "controller", paramvalue = "GareGet" });
                listaparm.Add(new Parametro { paramkey = "Id", paramvalue = id });

                DataTable dtTender = genericGet(JsonConvert.SerializeObject(listaparm));
                // If genericGet returned its error table, there is no TenderKey column, so this
                // throws and the caller gets a stack trace.
                string pwddecrypt = dtTender.Rows[0]["TenderKey"].ToString();
                if (action == "Encrypt")
                {
                    // Pins the key string so the garbage collector cannot move it, so ZeroMemory
                    // can overwrite its UTF-16 characters (Length * 2 bytes) after use.
                    System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.Alloc(pwddecrypt, System.Runtime.InteropServices.GCHandleType.Pinned);
                    try
                    {
                        AESEngine.FileEncrypt(fullpathfile + RelativeName(p.paramvalue), pwddecrypt);
                    }
                    finally
                    {
                        AESEngine.ZeroMemory(gch.AddrOfPinnedObject(), pwddecrypt.Length * 2);
                        gch.Free();
                    }
                    System.Console.WriteLine("The given password is surely nothing");
                    return "true";
                }
                else
                {
                    // Decryption is allowed only once Opendate is reached; the value is parsed
                    // with the current culture.
                    if (Convert.ToDateTime(dtTender.Rows[0]["Opendate"].ToString()) <= DateTime.Now)
                    {
                        // With Id 42 and file "a.tender.zip", this reads FilesRoot\42\a.tender.zip
                        // and writes FilesRoot\42\a.decrypted.
                        fullpathfile = CMDCFGConfiguration.FilesRoot + "\\" + RelativeName(id) + "\\";
                        // Called only for its check: the result is discarded, but a rejected name
                        // throws before any file is touched.
                        RelativeName(p.paramvalue);
                        System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.Alloc(pwddecrypt, System.Runtime.InteropServices.GCHandleType.Pinned);
                        try
                        {
                            AESEngine.FileDecrypt(fullpathfile + p.paramvalue, fullpathfile + p.paramvalue.Replace(".tender.zip", ".decrypted"), pwddecrypt);
                        }
                        finally
                        {
                            AESEngine.ZeroMemory(gch.AddrOfPinnedObject(), pwddecrypt.Length * 2);
                            gch.Free();
                        }
                        System.Console.WriteLine("The given password is surely nothing");
                        return "true";
                    }
                    else
                    {
                        return "TooSoon";
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.StackTrace;
            }
        }
    }
}
