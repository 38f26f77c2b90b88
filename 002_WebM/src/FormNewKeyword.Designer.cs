namespace WebM {
    partial class FormNewKeyword {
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
            this.textBoxNewKeyword = new System.Windows.Forms.TextBox();
            this.buttonSearchAndAdd = new System.Windows.Forms.Button();
            this.checkBoxGoogle = new System.Windows.Forms.CheckBox();
            this.checkBoxYahoo = new System.Windows.Forms.CheckBox();
            this.checkBoxBing = new System.Windows.Forms.CheckBox();
            this.checkBoxAOL = new System.Windows.Forms.CheckBox();
            this.checkBoxAsk = new System.Windows.Forms.CheckBox();
            this.buttonStop = new System.Windows.Forms.Button();
            this.bw_GetPosition = new System.ComponentModel.BackgroundWorker();
            this.dgvPositions = new System.Windows.Forms.DataGridView();
            this.ColumnGoogle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnYahoo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAsk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAOL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPositions)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxNewKeyword
            // 
            this.textBoxNewKeyword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNewKeyword.Location = new System.Drawing.Point(8, 10);
            this.textBoxNewKeyword.Name = "textBoxNewKeyword";
            this.textBoxNewKeyword.Size = new System.Drawing.Size(282, 20);
            this.textBoxNewKeyword.TabIndex = 0;
            // 
            // buttonSearchAndAdd
            // 
            this.buttonSearchAndAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearchAndAdd.BackColor = System.Drawing.Color.SteelBlue;
            this.buttonSearchAndAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSearchAndAdd.ForeColor = System.Drawing.Color.White;
            this.buttonSearchAndAdd.Location = new System.Drawing.Point(296, 10);
            this.buttonSearchAndAdd.Name = "buttonSearchAndAdd";
            this.buttonSearchAndAdd.Size = new System.Drawing.Size(70, 43);
            this.buttonSearchAndAdd.TabIndex = 1;
            this.buttonSearchAndAdd.Text = "ADD";
            this.buttonSearchAndAdd.UseVisualStyleBackColor = false;
            this.buttonSearchAndAdd.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // checkBoxGoogle
            // 
            this.checkBoxGoogle.AutoSize = true;
            this.checkBoxGoogle.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxGoogle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxGoogle.ForeColor = System.Drawing.Color.White;
            this.checkBoxGoogle.Location = new System.Drawing.Point(8, 36);
            this.checkBoxGoogle.Name = "checkBoxGoogle";
            this.checkBoxGoogle.Size = new System.Drawing.Size(66, 17);
            this.checkBoxGoogle.TabIndex = 2;
            this.checkBoxGoogle.Tag = "Google";
            this.checkBoxGoogle.Text = "Google";
            this.checkBoxGoogle.UseVisualStyleBackColor = false;
            this.checkBoxGoogle.CheckedChanged += new System.EventHandler(this.checkBoxGoogle_CheckedChanged);
            // 
            // checkBoxYahoo
            // 
            this.checkBoxYahoo.AutoSize = true;
            this.checkBoxYahoo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxYahoo.ForeColor = System.Drawing.Color.White;
            this.checkBoxYahoo.Location = new System.Drawing.Point(74, 36);
            this.checkBoxYahoo.Name = "checkBoxYahoo";
            this.checkBoxYahoo.Size = new System.Drawing.Size(62, 17);
            this.checkBoxYahoo.TabIndex = 2;
            this.checkBoxYahoo.Tag = "Yahoo";
            this.checkBoxYahoo.Text = "Yahoo";
            this.checkBoxYahoo.UseVisualStyleBackColor = true;
            this.checkBoxYahoo.CheckedChanged += new System.EventHandler(this.checkBoxYahoo_CheckedChanged);
            // 
            // checkBoxBing
            // 
            this.checkBoxBing.AutoSize = true;
            this.checkBoxBing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxBing.ForeColor = System.Drawing.Color.White;
            this.checkBoxBing.Location = new System.Drawing.Point(137, 36);
            this.checkBoxBing.Name = "checkBoxBing";
            this.checkBoxBing.Size = new System.Drawing.Size(51, 17);
            this.checkBoxBing.TabIndex = 2;
            this.checkBoxBing.Tag = "Bing";
            this.checkBoxBing.Text = "Bing";
            this.checkBoxBing.UseVisualStyleBackColor = true;
            this.checkBoxBing.CheckedChanged += new System.EventHandler(this.checkBoxBing_CheckedChanged);
            // 
            // checkBoxAOL
            // 
            this.checkBoxAOL.AutoSize = true;
            this.checkBoxAOL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAOL.ForeColor = System.Drawing.Color.White;
            this.checkBoxAOL.Location = new System.Drawing.Point(240, 36);
            this.checkBoxAOL.Name = "checkBoxAOL";
            this.checkBoxAOL.Size = new System.Drawing.Size(50, 17);
            this.checkBoxAOL.TabIndex = 2;
            this.checkBoxAOL.Tag = "AOL";
            this.checkBoxAOL.Text = "AOL";
            this.checkBoxAOL.UseVisualStyleBackColor = true;
            this.checkBoxAOL.CheckedChanged += new System.EventHandler(this.checkBoxAOL_CheckedChanged);
            // 
            // checkBoxAsk
            // 
            this.checkBoxAsk.AutoSize = true;
            this.checkBoxAsk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAsk.ForeColor = System.Drawing.Color.White;
            this.checkBoxAsk.Location = new System.Drawing.Point(190, 36);
            this.checkBoxAsk.Name = "checkBoxAsk";
            this.checkBoxAsk.Size = new System.Drawing.Size(47, 17);
            this.checkBoxAsk.TabIndex = 2;
            this.checkBoxAsk.Tag = "Ask";
            this.checkBoxAsk.Text = "Ask";
            this.checkBoxAsk.UseVisualStyleBackColor = true;
            this.checkBoxAsk.CheckedChanged += new System.EventHandler(this.checkBoxAsk_CheckedChanged);
            // 
            // buttonStop
            // 
            this.buttonStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStop.BackColor = System.Drawing.Color.Crimson;
            this.buttonStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStop.ForeColor = System.Drawing.Color.White;
            this.buttonStop.Location = new System.Drawing.Point(296, 10);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(70, 43);
            this.buttonStop.TabIndex = 3;
            this.buttonStop.Text = "STOP";
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // bw_GetPosition
            // 
            this.bw_GetPosition.WorkerReportsProgress = true;
            this.bw_GetPosition.WorkerSupportsCancellation = true;
            this.bw_GetPosition.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_GetPosition_DoWork);
            this.bw_GetPosition.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_GetPosition_ProgressChanged);
            this.bw_GetPosition.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_GetPosition_RunWorkerCompleted);
            // 
            // dgvPositions
            // 
            this.dgvPositions.AllowUserToAddRows = false;
            this.dgvPositions.AllowUserToDeleteRows = false;
            this.dgvPositions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPositions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPositions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnGoogle,
            this.ColumnYahoo,
            this.ColumnBing,
            this.ColumnAsk,
            this.ColumnAOL});
            this.dgvPositions.Location = new System.Drawing.Point(8, 59);
            this.dgvPositions.Name = "dgvPositions";
            this.dgvPositions.ReadOnly = true;
            this.dgvPositions.RowHeadersVisible = false;
            this.dgvPositions.Size = new System.Drawing.Size(358, 47);
            this.dgvPositions.TabIndex = 4;
            // 
            // ColumnGoogle
            // 
            this.ColumnGoogle.HeaderText = "Google";
            this.ColumnGoogle.Name = "ColumnGoogle";
            this.ColumnGoogle.ReadOnly = true;
            this.ColumnGoogle.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnGoogle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnYahoo
            // 
            this.ColumnYahoo.HeaderText = "Yahoo";
            this.ColumnYahoo.Name = "ColumnYahoo";
            this.ColumnYahoo.ReadOnly = true;
            this.ColumnYahoo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnYahoo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnBing
            // 
            this.ColumnBing.HeaderText = "Bing";
            this.ColumnBing.Name = "ColumnBing";
            this.ColumnBing.ReadOnly = true;
            this.ColumnBing.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnBing.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnAsk
            // 
            this.ColumnAsk.HeaderText = "Ask";
            this.ColumnAsk.Name = "ColumnAsk";
            this.ColumnAsk.ReadOnly = true;
            this.ColumnAsk.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnAsk.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnAOL
            // 
            this.ColumnAOL.HeaderText = "AOL";
            this.ColumnAOL.Name = "ColumnAOL";
            this.ColumnAOL.ReadOnly = true;
            this.ColumnAOL.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnAOL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FormNewKeyword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(374, 113);
            this.Controls.Add(this.dgvPositions);
            this.Controls.Add(this.checkBoxAOL);
            this.Controls.Add(this.checkBoxAsk);
            this.Controls.Add(this.checkBoxBing);
            this.Controls.Add(this.checkBoxYahoo);
            this.Controls.Add(this.checkBoxGoogle);
            this.Controls.Add(this.textBoxNewKeyword);
            this.Controls.Add(this.buttonSearchAndAdd);
            this.Controls.Add(this.buttonStop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "FormNewKeyword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNewKeyword_FormClosing);
            this.Shown += new System.EventHandler(this.FormNewKeyword_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormNewKeyword_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPositions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxNewKeyword;
        private System.Windows.Forms.Button buttonSearchAndAdd;
        private System.Windows.Forms.CheckBox checkBoxGoogle;
        private System.Windows.Forms.CheckBox checkBoxYahoo;
        private System.Windows.Forms.CheckBox checkBoxBing;
        private System.Windows.Forms.CheckBox checkBoxAOL;
        private System.Windows.Forms.CheckBox checkBoxAsk;
        private System.Windows.Forms.Button buttonStop;
        private System.ComponentModel.BackgroundWorker bw_GetPosition;
        private System.Windows.Forms.DataGridView dgvPositions;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGoogle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnYahoo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBing;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAsk;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAOL;
    }
}
