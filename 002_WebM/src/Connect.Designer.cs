namespace WebM {
    partial class Connect {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Connect));
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelUser = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.toolStripConnect = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNewUser = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelMessage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.buttonStopLogin = new System.Windows.Forms.Button();
            this.checkBoxSetDefaultUser = new System.Windows.Forms.CheckBox();
            this.panelConnecting = new System.Windows.Forms.Panel();
            this.labelConnecting = new System.Windows.Forms.Label();
            this.toolStripConnect.SuspendLayout();
            this.panelConnecting.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(87, 24);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(207, 20);
            this.textBoxUser.TabIndex = 0;
            this.textBoxUser.Enter += new System.EventHandler(this.textBoxUser_Enter);
            this.textBoxUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Connect_KeyDown);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(87, 44);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(207, 20);
            this.textBoxPassword.TabIndex = 1;
            this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Connect_KeyDown);
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(25, 27);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(29, 13);
            this.labelUser.TabIndex = 7;
            this.labelUser.Text = "User";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(25, 47);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(53, 13);
            this.labelPassword.TabIndex = 8;
            this.labelPassword.Text = "Password";
            // 
            // buttonLogin
            // 
            this.buttonLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLogin.Image = global::WebM.Properties.Resources.login;
            this.buttonLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLogin.Location = new System.Drawing.Point(321, 24);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.buttonLogin.Size = new System.Drawing.Size(125, 40);
            this.buttonLogin.TabIndex = 2;
            this.buttonLogin.Text = "Login";
            this.buttonLogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // toolStripConnect
            // 
            this.toolStripConnect.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripConnect.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripConnect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNewUser,
            this.toolStripSeparator1,
            this.toolStripLabelMessage,
            this.toolStripButton1});
            this.toolStripConnect.Location = new System.Drawing.Point(0, 115);
            this.toolStripConnect.Name = "toolStripConnect";
            this.toolStripConnect.Size = new System.Drawing.Size(470, 25);
            this.toolStripConnect.TabIndex = 9;
            this.toolStripConnect.Text = "toolStrip1";
            // 
            // toolStripButtonNewUser
            // 
            this.toolStripButtonNewUser.Image = global::WebM.Properties.Resources.addUser;
            this.toolStripButtonNewUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNewUser.Name = "toolStripButtonNewUser";
            this.toolStripButtonNewUser.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripButtonNewUser.Size = new System.Drawing.Size(77, 22);
            this.toolStripButtonNewUser.Text = "New User";
            this.toolStripButtonNewUser.Click += new System.EventHandler(this.toolStripButtonNewUser_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabelMessage
            // 
            this.toolStripLabelMessage.Name = "toolStripLabelMessage";
            this.toolStripLabelMessage.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripButton1.Size = new System.Drawing.Size(97, 22);
            this.toolStripButton1.Text = "Use Default User";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // buttonStopLogin
            // 
            this.buttonStopLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStopLogin.Image = global::WebM.Properties.Resources.login;
            this.buttonStopLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonStopLogin.Location = new System.Drawing.Point(321, 24);
            this.buttonStopLogin.Name = "buttonStopLogin";
            this.buttonStopLogin.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.buttonStopLogin.Size = new System.Drawing.Size(125, 66);
            this.buttonStopLogin.TabIndex = 2;
            this.buttonStopLogin.Text = "Stop";
            this.buttonStopLogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonStopLogin.UseVisualStyleBackColor = true;
            this.buttonStopLogin.Visible = false;
            this.buttonStopLogin.Click += new System.EventHandler(this.buttonStopLogin_Click);
            // 
            // checkBoxSetDefaultUser
            // 
            this.checkBoxSetDefaultUser.AutoSize = true;
            this.checkBoxSetDefaultUser.Location = new System.Drawing.Point(28, 73);
            this.checkBoxSetDefaultUser.Name = "checkBoxSetDefaultUser";
            this.checkBoxSetDefaultUser.Size = new System.Drawing.Size(118, 17);
            this.checkBoxSetDefaultUser.TabIndex = 10;
            this.checkBoxSetDefaultUser.Text = "Set as Default User";
            this.checkBoxSetDefaultUser.UseVisualStyleBackColor = true;
            this.checkBoxSetDefaultUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Connect_KeyDown);
            // 
            // panelConnecting
            // 
            this.panelConnecting.BackColor = System.Drawing.Color.Black;
            this.panelConnecting.Controls.Add(this.labelConnecting);
            this.panelConnecting.Location = new System.Drawing.Point(28, 12);
            this.panelConnecting.Name = "panelConnecting";
            this.panelConnecting.Size = new System.Drawing.Size(266, 93);
            this.panelConnecting.TabIndex = 11;
            this.panelConnecting.Visible = false;
            // 
            // labelConnecting
            // 
            this.labelConnecting.AutoSize = true;
            this.labelConnecting.BackColor = System.Drawing.Color.Transparent;
            this.labelConnecting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelConnecting.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelConnecting.Location = new System.Drawing.Point(92, 40);
            this.labelConnecting.Name = "labelConnecting";
            this.labelConnecting.Size = new System.Drawing.Size(83, 13);
            this.labelConnecting.TabIndex = 0;
            this.labelConnecting.Text = "Connecting...";
            // 
            // Connect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 140);
            this.Controls.Add(this.buttonStopLogin);
            this.Controls.Add(this.panelConnecting);
            this.Controls.Add(this.checkBoxSetDefaultUser);
            this.Controls.Add(this.toolStripConnect);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.buttonLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Connect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect to Google Account";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Connect_FormClosing);
            this.Shown+=new System.EventHandler(Connect_Shown);
            this.KeyDown+=new System.Windows.Forms.KeyEventHandler(Connect_KeyDown);
            this.toolStripConnect.ResumeLayout(false);
            this.toolStripConnect.PerformLayout();
            this.panelConnecting.ResumeLayout(false);
            this.panelConnecting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Button buttonLogin;
        private System.Windows.Forms.ToolStrip toolStripConnect;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewUser;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabelMessage;
        private System.Windows.Forms.Button buttonStopLogin;
        private System.Windows.Forms.CheckBox checkBoxSetDefaultUser;
        private System.Windows.Forms.Panel panelConnecting;
        private System.Windows.Forms.Label labelConnecting;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
    }
}
