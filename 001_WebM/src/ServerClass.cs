/*
 * Keeps the connection details for one FTP server and runs the remote operations built on them:
 * name and detailed listings, file-or-folder checks, text uploads, an HTML download and a meta tag
 * insertion into that HTML. Each operation builds a new FtpWebRequest through getRequest, which
 * decodes the stored password through the Settings object passed in. listDirectory underlies the
 * test methods, which tell a file from a folder by comparing a name listing with the path's last
 * segment. getFolderContent turns a detailed listing into sorted TreeNode children. The upload,
 * download and listing methods catch exceptions and return a ServerResponse whose isGood is false
 * and whose errorMessage holds the exception text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Security.Policy;
using System.Net.Security;

namespace WebM
{
    public class ServerClass
    {
        public string server;
        public string serverUser;
        private string FileFolderPath;
        /// <summary>
        /// Holds whatever encodeSiteInfo returned, not the plain password; null when no password
        /// was set or encoding returned null.
        /// </summary>
        private string serverPassword;

        public string fileFolderPath
        {
            get { return FileFolderPath; }
            // Forces a leading slash so the value can be appended to server: "site/a.html" becomes
            // "/site/a.html", and null becomes "/" because concatenating null adds nothing.
            set
            {
                if (value == null || !value.StartsWith("/"))
                    FileFolderPath = "/" + value;
                else
                    FileFolderPath = value;
            }
        }

        public void setServerPassword(string password, Settings appSettings)
        {
            // A null or empty password clears the stored value instead of encoding an empty
            // string; if encoding returns null, the failure is logged and the field stays null.
            if (password != null && password != "")
            {
                this.serverPassword = appSettings.encodeSiteInfo(password);
                if (serverPassword == null)
                    LogFile.writeLogFile("Error: Setting Password for User " + this.serverUser + " on Server " + this.server);
            }
            else
                this.serverPassword = null;
        }

        public string getServerPassword(Settings appsettings)
        {
            // getRequest calls this for every request, so the plain password is not kept in a
            // field.
            return appsettings.decodeSiteInfo(this.serverPassword);
        }

        public string getFullPath
        {
            get
            {
                if (FileFolderPath != null && FileFolderPath!="" && FileFolderPath!="/")
                    return "ftp://" + server + FileFolderPath;
                else
                    return "ftp://" + server;
            }
        }

        public bool hasInformation()
        {
            // Returns true as soon as any one field has non-blank content; a path of "/" counts as
            // blank because the setter turns null into it.
            if (server != null && server.Trim() != "")
                return true;
            else if (serverUser != null && serverUser.Trim() != "")
                return true;
            else if (serverPassword != null && serverPassword.Trim() != "")
                return true;
            else if (FileFolderPath != null && FileFolderPath.Trim() != "" && FileFolderPath.Trim() != "/")
                return true;

            return false;
        }

        public ServerResponse testServer(Settings appSettings)
        {
            ServerResponse response = listDirectory(appSettings, "", false);

            return response;
        }

        public ServerResponse testServerFolder(Settings appSettings, string folderPath)
        {
            ServerResponse response = listDirectory(appSettings, folderPath, false);

            if (response.isGood)
            {
                // With a null path the listing was of the server root, and the file check is
                // skipped.
                if (folderPath != null)
                {
                    string name = ((string)response.info).Replace("\r\n", "");

                    // A listing that, with CRLFs removed, equals the last segment after splitting
                    // on "\" and "/" is taken as the file itself: for "/site/index.html" a listing
                    // of "index.html\r\n" matches and the result becomes "File selected".
                    if (name == folderPath.Split(new string[2] { "\\", "/" }, StringSplitOptions.None)[folderPath.Split(new string[2] { "\\", "/" }, StringSplitOptions.None).Length - 1])
                        response = new ServerResponse().setFailedResponse("File selected", null);
                }
            }

            return response;
        }


        public ServerResponse testServerFile(Settings appSettings, string filePath)
        {
            ServerResponse response = listDirectory(appSettings, filePath, false);

            if (response.isGood)
            {
                // The null check comes after the listing, so a null path still lists the server
                // root before failing with "No File Selected".
                if (filePath == null)
                    return new ServerResponse().setFailedResponse("No File Selected", null);

                string name = ((string)response.info).Replace("\r\n", "");

                // Inverse of testServerFolder's check: any listing other than exactly the last
                // segment, such as several entry names run together, is reported as "Folder
                // selected".
                if (name != filePath.Split(new string[2] { "\\", "/" }, StringSplitOptions.None)[filePath.Split(new string[2] { "\\", "/" }, StringSplitOptions.None).Length - 1])
                    response = new ServerResponse().setFailedResponse("Folder selected", null);
            }

            return response;
        }

        public ServerResponse uploadXmlFile(Settings appSettings, string xmlPath, string xmlText, bool overwrite)
        {
            try
            {
                // The path is appended straight to server, so it needs a leading slash; a path not
                // ending in ".xml" throws here and the catch turns it into a failed response.
                if (xmlPath.EndsWith(".xml"))
                {
                    // Without overwrite, a path that passes testServerFile stops the upload before
                    // any data is sent.
                    if (!overwrite)
                        if (testServerFile(appSettings, xmlPath).isGood)
                            return new ServerResponse().setFailedResponse("File exists", null);

                    FtpWebRequest request = getRequest(appSettings, "ftp://" + server + xmlPath, WebRequestMethods.Ftp.UploadFile);

                    Stream s = request.GetRequestStream();
                    // Closing the writer also closes s, so the later s.Close() only repeats it.
                    using (StreamWriter w = new StreamWriter(s))
                    {
                        w.Write(xmlText);
                        w.Close();
                    }
                    s.Close();

                    return new ServerResponse().setSucceededResponse(null);
                }
                else
                    throw new Exception("Incorrect path for xml file upload");
            }
            catch (Exception ex)
            {
                return new ServerResponse().setFailedResponse(ex.Message, null);
            }
        }

        public ServerResponse uploadHtmlFile(Settings appSettings, string htmlPath, string htmlText)
        {
            try
            {
                // Same flow as uploadXmlFile but with no existence check, so an existing file is
                // replaced; only paths ending in ".html" are accepted, so ".htm" pages are
                // refused.
                if (htmlPath.EndsWith(".html"))
                {
                    FtpWebRequest request = getRequest(appSettings, "ftp://" + server + htmlPath, WebRequestMethods.Ftp.UploadFile); ;

                    Stream s = request.GetRequestStream();
                    using (StreamWriter w = new StreamWriter(s))
                    {
                        w.Write(htmlText);
                        w.Close();
                    }
                    s.Close();

                    return new ServerResponse().setSucceededResponse(null);
                }
                else
                    throw new Exception("Incorrect path for html file upload");
            }
            catch (Exception ex)
            {
                return new ServerResponse().setFailedResponse(ex.Message, null);
            }
        }

        public ServerResponse modifyHtmlFile(Settings appSettings, string metaTagValue, bool onlyIfChanged)
        {
            try
            {
                // downloadHtmlFile only succeeds when the text contains "<head>", so the IndexOf
                // calls below find a tag.
                ServerResponse response = downloadHtmlFile(appSettings);

                if (response.isGood)
                {
                    string html = response.info.ToString();
                    // 6 is the length of "<head>", so this is the index just after the first such
                    // tag; a page ending right at that tag is rejected. Example: in
                    // "<html><head><title>" the tag starts at 6, so text goes in at 12.
                    if (html.Length > html.IndexOf("<head>") + 6)
                    {
                        // If the meta tag already sits directly after <head>, nothing is uploaded,
                        // so repeated calls do not insert it twice.
                        if (html.Substring(html.IndexOf("<head>") + 6).StartsWith(metaTagValue))
                        {
                            return new ServerResponse().setSucceededResponse(null);
                        }
                        else
                        {
                            html = html.Insert(html.IndexOf("<head>") + 6, metaTagValue);

                            // Writes back to FileFolderPath, the file getFullPath read from;
                            // uploadHtmlFile refuses it unless it ends in ".html".
                            return uploadHtmlFile(appSettings, this.FileFolderPath, html);
                        }
                    }
                    else
                        throw new Exception("Incorect file (HTML file requested)");
                }
                else
                    return response;
            }
            catch (Exception ex)
            {
                return new ServerResponse().setFailedResponse(ex.Message, null);
            }
        }

        public ServerResponse downloadHtmlFile(Settings appSettings)
        {
            try
            {
                FtpWebRequest request = getRequest(appSettings, getFullPath, WebRequestMethods.Ftp.DownloadFile);
                using (WebResponse res = request.GetResponse())
                using (StreamReader txtReaderFromXmlFile = new StreamReader(res.GetResponseStream()))
                {
                    string xmlTxt = txtReaderFromXmlFile.ReadToEnd();

                    // Only a lowercase "<head>" counts, so "<HEAD>" or "<head lang=...>" pages
                    // fail with "Not HTML page".
                    if (xmlTxt.Contains("<head>"))
                        return new ServerResponse().setSucceededResponse(xmlTxt);
                    else
                        throw new Exception("Not HTML page");
                }
            }
            catch (Exception ex)
            {
                return new ServerResponse().setFailedResponse(ex.Message, null);
            }
        }

        private byte[] getBytesFromList(List<byte> list)
        {
            // Copies the list element by element into a new array of the same length; an empty
            // list gives an empty array.
            byte[] bbb = new byte[list.Count];
            for (int i = 0; i < list.Count; i++)
                bbb[i] = list[i];

            return bbb;
        }

        private FtpWebRequest getRequest(Settings appSettings, string uri, string rq_method)
        {
            // Each call gets a new request: KeepAlive false ends the control connection after it,
            // Timeout is appSettings.timeout in milliseconds, and the password is decoded again
            // for the credentials.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
            request.EnableSsl = false;
            request.KeepAlive = false;
            request.Method = rq_method;
            request.Timeout = appSettings.timeout;
            request.AuthenticationLevel = AuthenticationLevel.None;
            request.Credentials = new NetworkCredential(this.serverUser, this.getServerPassword(appSettings));

            return request;
        }

        public TreeNode getFolderContent(TreeNode root, string folderPath, Settings appSettings, bool files, bool folders, bool sort)
        {
            try
            {
                // Children are cleared first, so a failure returns root empty or holding only the
                // entries added before the error.
                root.Nodes.Clear();
                // The name-listing check rules out file paths before the detailed listing is
                // requested.
                if (this.testServerFolder(appSettings, folderPath).isGood)
                {
                    ServerResponse response = this.listDirectory(appSettings, folderPath, true);

                    // If the detailed listing failed, info is null and this Split throws, so the
                    // catch returns the cleared root.
                    string[] lines = ((string)response.info).Split(new string[1] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    if (response.isGood)
                    {
                        for (int i = 0; i < lines.Length; i++)
                        {
                            string line = lines[i];

                            // The name is the rest of the line after the fixed fields (3 in a DOS line, which starts
                            // with the date; 8 in a Unix one), so it keeps its spaces.
                            string[] split = line.Split(new char[1] { ' ' }, Char.IsDigit(line[0]) ? 4 : 9, StringSplitOptions.RemoveEmptyEntries);

                            if (split[split.Length - 1] != "." && split[split.Length - 1] != "..")
                            {
                                TreeNode current_node = new TreeNode();
                                // DOS listings mark folders with a <DIR> field, Unix ones with a
                                // leading 'd' in the permissions field.
                                bool isDir = split.Contains("<DIR>") || split.Contains("<dir>") || split[0][0] == 'd';
                                if (isDir && folders)
                                {
                                    current_node.Name = split[split.Length - 1];
                                    current_node.Text = split[split.Length - 1];
                                    current_node.ImageKey = "folder";
                                    current_node.SelectedImageKey = "folder";
                                    // Folder nodes carry their full path, e.g. "/site" + "/" +
                                    // "img" gives "/site/img"; file nodes below carry only the
                                    // parent path with a trailing slash, "/site/".
                                    current_node.Tag = folderPath + "/" + split[split.Length - 1];
                                }
                                else if (!isDir && files)
                                {
                                    current_node.Name = split[split.Length - 1];
                                    current_node.Text = split[split.Length - 1];
                                    current_node.ImageKey = "file";
                                    current_node.SelectedImageKey = "file";
                                    current_node.Tag = folderPath + "/";
                                }
                                else
                                    continue;
                                if (sort)
                                {
                                    bool isAdded = false;

                                    int j;
                                    for (j = 0; j < root.Nodes.Count; j++)
                                        if ((isFolder(current_node) && !isFolder(root.Nodes[j])) || (current_node.Text.CompareTo(root.Nodes[j].Text)<0 && (isFolder(current_node) || !isFolder(root.Nodes[j]))))
                                        {
                                            isAdded = true;
                                            break;
                                        }
                                     
                                    if (isAdded)
                                        root.Nodes.Insert(j, current_node);
                                    else
                                        root.Nodes.Add(current_node);
                                }
                                else
                                    root.Nodes.Add(current_node);
                            }
                        }
                    }
                }
                return root;
            }
            catch (Exception ex)
            {
                // A TimeoutException restarts the whole call with the same arguments, with no
                // limit on attempts; any other exception returns root as it stands.
                if (ex.GetType() == typeof(TimeoutException))
                    return getFolderContent(root, folderPath, appSettings, files, folders, sort);
                else
                    return root;
            }
        }
        private ServerResponse listDirectory(Settings appSettings, string fileFolderPath, bool details)
        {
            try
            {
                FtpWebRequest request = null;

                // details picks LIST, whose lines carry type, size and date, over NLST, which
                // gives names only; the path is appended directly, so "" lists the root.
                if (details)
                    request = getRequest(appSettings, "ftp://" + server + fileFolderPath, WebRequestMethods.Ftp.ListDirectoryDetails);
                else
                    request = getRequest(appSettings, "ftp://" + server + fileFolderPath, WebRequestMethods.Ftp.ListDirectory);

                using (WebResponse res = request.GetResponse())
                using (StreamReader txtReaderFromXmlFile = new StreamReader(res.GetResponseStream()))
                {
                    string xmlTxt = txtReaderFromXmlFile.ReadToEnd();

                    // The whole reply body becomes info; on any exception info stays null and the
                    // message goes to errorMessage.
                    return new ServerResponse().setSucceededResponse(xmlTxt);
                }
            }
            catch (Exception ex)
            {
                return new ServerResponse().setFailedResponse(ex.Message, null);
            }
        }

        private bool isFolder(TreeNode node)
        {
            // Relies on the ImageKey values set in getFolderContent, so the key "folder" is what
            // marks a folder node.
            if (node.ImageKey == "folder")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Value type: setSucceededResponse and setFailedResponse fill a copy, stamp it with local
        /// time and return it, so callers write new ServerResponse().setX(...) and keep the
        /// returned value.
        /// </summary>
        public struct ServerResponse
        {
            public object info;
            public string message;
            public string errorMessage;
            public bool isGood;
            public DateTime responseReceivedAt;

            public ServerResponse(string message, string errorMessage, bool isGood, DateTime responseReceivedAt, object info)
            {
                this.message = message;
                this.errorMessage = errorMessage;
                this.isGood = isGood;
                this.responseReceivedAt = responseReceivedAt;
                this.info = info;
            }

            public ServerResponse setSucceededResponse(object response)
            {
                this.message = "SUCCEEDED";
                this.errorMessage = "";
                this.isGood = true;
                this.responseReceivedAt = DateTime.Now;
                this.info = response;
                return this;
            }

            public ServerResponse setFailedResponse(string error, object response)
            {
                this.message = "FAILED";
                this.errorMessage = error;
                this.isGood = false;
                this.responseReceivedAt = DateTime.Now;
                this.info = response;
                return this;
            }
        }
    }
}
