/*
 * Turns an "ldedit:" command URL into a downloaded, deserialized EditNowDocument saved in a
 * temporary file. It first gets a session id from the URL's sid parameter or, if none is given, by
 * a SOAP login with the account stored in config.xml. That login happens only when the URL points
 * at the configured server. It then removes sid from the URL and downloads the file with the
 * session id sent as the "ldoc-sid" cookie. Where needed, it rewrites the document's base URL and
 * sid and saves it again. On login or download failure it shows a message box and returns null.
 */
using LDEditNow.WSClient.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.IO;
using LDEditNow.WSClient;
using Microsoft.Win32;
using TalreTo;
using LDEditNow;
using TalreTo.config;
using TalreTo.util;
using NLog;
using System.Configuration.Assemblies;
using alrifen.Resources;
using TalreTo.bean;
using TalreTo.logic;

namespace alrifen
{
    public static class EditNowCommand
    {
        /// <summary>
        /// One logger shared by all calls of this static class.
        /// </summary>
        private static Logger _log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// On success the temporary file stays on disk, and its path goes back to the caller
        /// together with the document.
        /// </summary>
        public static CommandProcessResult ProcessCommand(string command)
        {
            _log.Info("Started");
          
            string replacedCommand = command.Replace("ldedit:", "");

            // parse query params once
            var qi = new QueryInfo(replacedCommand);
            string sid = qi.Sid;

            // A sid taken from the URL is used as is; the stored credentials are used only when
            // the URL carries none.
            if (string.IsNullOrEmpty(sid))
            {
                // login via SOAP to get a session id
                _log.Info("The url does not contain a sid parameter, logging in via SOAP using the credentials stored in config.xml");
                try
                {
                    // get credentials from configuration file
                    ConfigXML config = ConfigXML.Instance;
                    // Returning here prevents a SOAP call with a missing uri, username or
                    // password.
                    if (config.IsEmptyConfiguration())
                    {
                        _log.Error("config.xml is empty or incomplete (uri/username/password), unable to login via SOAP");
                        MessageBox.Show(Messages.LAUNCHER_ERROR);
                        return null;
                    }

                    // The check that follows compares only scheme, host and port, ignoring case,
                    // so a URL for another server or scheme stops the login. A relative command
                    // URL makes new Uri throw, which the catch below handles.
                    LDAccount account = config.getAccount();
                    // the stored credentials only go to the configured server
                    if (Uri.Compare(new Uri(replacedCommand), new Uri(account.Uri), UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        _log.Error("The url does not point at the server in config.xml, no login via SOAP");
                        MessageBox.Show(Messages.LAUNCHER_ERROR);
                        return null;
                    }
                    // login via SOAP
                    SessionManagerHelper sessionManagerHelper = new SessionManagerHelper(account);
                    // If login throws, the catch shows the same launcher error and returns null.
                    sid = sessionManagerHelper.login();
                    _log.Info("SOAP login successful, sid obtained");
                }
                catch (Exception soapEx)
                {
                    string errorMessage = "An error occured while trying to login to SolviVo via SOAP using the credentials in config.xml\r\nException:\r\n" + soapEx;
                    _log.Error(errorMessage);
                    MessageBox.Show(Messages.LAUNCHER_ERROR);
                    return null;
                }
            }

            // remove sid parameter from URL for download
            replacedCommand = RemoveQueryParam(replacedCommand, "sid");

            // create temporary file
            string tempFile = Path.GetTempFileName();

            // Path.GetTempFileName has already created an empty file, so every failure path must
            // delete it or pass it on.
            _log.Info("Starting download");
          
            _log.Error("download url: " + replacedCommand);
            try
            {
                // The container must exist before the Add below, because the cookie is attached to
                // it.
                CookieAwareWebClient client = new CookieAwareWebClient();
                // Adds the session cookie
                client.Cookies = new CookieContainer();

                // sid can still be empty here only if the SOAP login returned an empty value; the
                // request then goes out without a session cookie.
                if (!string.IsNullOrEmpty(sid))
                {
                    client.Cookies.Add(new Uri(replacedCommand), new Cookie("ldoc-sid", sid));
                }

                // On any failure the empty temporary file is deleted before null is returned.
                client.DownloadFile(replacedCommand, tempFile);
            }
            catch (Exception ex)
            {
                string logMessage = "An error occured while trying to download the xml file\ntemp xml file path :\n" +
                  tempFile + "\r\nUrl:" + replacedCommand + "\r\nException:\r\n" + ex;

                _log.Error(logMessage);
                File.Delete(tempFile);
                MessageBox.Show(Messages.LAUNCHER_ERROR);
                return null;
            }

          
            _log.Info("Finish downloading. Bootstrap is being saved in " + tempFile);

           _log.Info("Start deserialization " + tempFile);
            // deserialization of downloaded file
            EditNowDocument document;
            // Deserialization is outside any try, so an exception it throws reaches the caller and
            // the temporary file is not deleted.
            using (FileStream fs = File.OpenRead(tempFile))
            {
                document = SerializationHelper.Deserialize<EditNowDocument>(fs);
            }

            _log.Info("Deserialization COMPLETE ");

            // if the deserialization of the downloaded file content did not fail
            if ((document != null) && (document.requestInfo != null))
            {
                // If needed fix the base url
                bool serializeToFile = false;
                if (document.requestInfo.BaseUrl != null)
                {
                    Uri uri = new Uri(replacedCommand);
                    UriBuilder uriBuilder = new UriBuilder(uri.Scheme, uri.Host, uri.Port);
                    uriBuilder.Path = "/";
                    string newBaseUrl = uriBuilder.Uri.ToString();
                    if (!newBaseUrl.Equals(document.requestInfo.BaseUrl))
                    {
                        serializeToFile = true;
                    }
                    document.requestInfo.BaseUrl = newBaseUrl;
                }
                // If needed set the sid
                if (!string.IsNullOrEmpty(sid) && !sid.Equals(document.requestInfo.Sid))
                {
                    // A sid from the URL or from the login overrides the one in the downloaded
                    // document.
                    document.requestInfo.Sid = sid;
                    serializeToFile = true;
                }
                // save the file with the fixes
                if (serializeToFile)
                {
                    try
                    {
                        // Overwrites the downloaded file so it matches the corrected document.
                        SerializationHelper.Serialize(document, tempFile);
                    }
                    catch (Exception fileNotFoundEx)
                    {
                        throw fileNotFoundEx;
                    }

                }

            }

            // Document is null when deserialization yields null; FilePath is always set.
            return new CommandProcessResult()
            {
                Document = document,
                FilePath = tempFile
            };
        }

        /// <summary>
        /// Splits the query on '&amp;' and keeps each item whose key, the text before '=', does not
        /// match paramName ignoring case. "f?sid=1&amp;x=2" becomes "f?x=2", and "f?SID=1" becomes
        /// "f".
        /// </summary>
        private static String RemoveQueryParam(String url, String paramName)
        {
            int qIndex = url.IndexOf('?');
            if (qIndex < 0) return url;

            string baseUrl = url.Substring(0, qIndex);
            string query = url.Substring(qIndex + 1);
            var queryItems = new List<string>();

            foreach (var item in query.Split('&'))
            {
                // Empty items from "&&" or a trailing '&' are dropped rather than copied.
                if (string.IsNullOrEmpty(item)) continue;

                var keyValue = item.Split('=');
                string key = keyValue[0];

                if (!key.Equals(paramName, StringComparison.OrdinalIgnoreCase))
                    queryItems.Add(item);
            }

            // Avoids leaving a bare '?' when every parameter was removed.
            if (queryItems.Count == 0) return baseUrl;

            return baseUrl + "?" + string.Join("&", queryItems);
        }

    }
}
