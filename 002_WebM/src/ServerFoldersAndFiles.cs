using System;
using System.Windows.Forms;

namespace WebM {
    /// <summary>
    /// Browses a site's FTP server as a tree, folders only or files too, one folder listing at a
    /// time (ServerClass.getFolderContent). OK hands back a copy of the server whose
    /// fileFolderPath is the chosen folder or file; Cancel hands back the server unchanged.
    /// </summary>
    public partial class ServerFoldersAndFiles : Form {
        private Settings appSettings;
        private ServerClass originalServer;
        private ServerClass chosenServer;
        private bool files;
        private bool folders;
        private string chosenPath;

        public ServerFoldersAndFiles(ServerClass server, Settings appSettings, bool files, bool folders) {
            InitializeComponent();
            this.appSettings = appSettings;
            this.originalServer = server;
            this.chosenServer = server;
            this.files = files;
            this.folders = folders;
            this.chosenPath = server.fileFolderPath;
            labelPath.Text = chosenPath;

            BackColor = appSettings.ColorBackground2;
            labelPath.ForeColor = appSettings.ColorText2;
            buttonOK.BackColor = appSettings.ColorBackground3;
            buttonOK.ForeColor = appSettings.ColorText3;
            buttonCancel.BackColor = appSettings.ColorBackground1;
            buttonCancel.ForeColor = appSettings.ColorText1;
        }

        public ServerClass server {
            get { return chosenServer; }
        }

        private void ServerFoldersAndFiles_Shown(object sender, EventArgs e) {
            // The root node stands for the server's top folder, whose listing path is "".
            TreeNode root = new TreeNode("ftp://" + originalServer.server);
            root.Tag = "";
            root.ImageKey = "folder";
            root.SelectedImageKey = "folder";
            treeViewServer.Nodes.Add(root);
            loadFolder(root);
            root.Expand();
        }

        /// <summary>
        /// Lists one folder into its node. Each sub-folder gets an empty placeholder child so it
        /// can be expanded; its own listing is read on first expand.
        /// </summary>
        private void loadFolder(TreeNode node) {
            Cursor.Current = Cursors.WaitCursor;
            originalServer.getFolderContent(node, (string)node.Tag, appSettings, files, folders, true);
            // getFolderContent adds no node for an entry its files/folders filter skips; a
            // nameless node would be dropped here.
            for (int i = node.Nodes.Count - 1; i >= 0; i--)
                if (node.Nodes[i].Text == "")
                    node.Nodes.RemoveAt(i);
            foreach (TreeNode child in node.Nodes)
                if (child.ImageKey == "folder")
                    child.Nodes.Add(new TreeNode());
            Cursor.Current = Cursors.Default;
        }

        private void treeViewServer_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
                loadFolder(e.Node);
        }

        /// <summary>
        /// A folder node's Tag is its path; a file node's Tag is its folder's path ending in "/",
        /// and its Name the file name. The root stands for "/".
        /// </summary>
        private void treeViewServer_AfterSelect(object sender, TreeViewEventArgs e) {
            if (e.Node.Tag == null)
                return;
            if (e.Node.ImageKey == "file")
                chosenPath = (string)e.Node.Tag + e.Node.Name;
            else if ((string)e.Node.Tag == "")
                chosenPath = "/";
            else
                chosenPath = (string)e.Node.Tag;
            labelPath.Text = chosenPath;
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            chosenServer = new ServerClass();
            chosenServer.server = originalServer.server;
            chosenServer.serverUser = originalServer.serverUser;
            chosenServer.setServerPassword(originalServer.getServerPassword(appSettings), appSettings);
            chosenServer.fileFolderPath = chosenPath;
        }
    }
}
