namespace OSControl.Editor {
    partial class ToolBoxControl {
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolBoxControl));
            this.TrVwControls = new System.Windows.Forms.TreeView();
            this.ImgLstTree = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // TrVwControls
            // 
            this.TrVwControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TrVwControls.ImageIndex = 0;
            this.TrVwControls.ImageList = this.ImgLstTree;
            this.TrVwControls.Location = new System.Drawing.Point(0, 0);
            this.TrVwControls.Name = "TrVwControls";
            this.TrVwControls.SelectedImageIndex = 0;
            this.TrVwControls.Size = new System.Drawing.Size(208, 307);
            this.TrVwControls.TabIndex = 0;
            this.TrVwControls.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TrVwControls_ItemDrag);
            // 
            // ImgLstTree
            // 
            this.ImgLstTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgLstTree.ImageStream")));
            this.ImgLstTree.TransparentColor = System.Drawing.Color.Transparent;
            this.ImgLstTree.Images.SetKeyName(0, "Directory.ico");
            // 
            // ToolBoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TrVwControls);
            this.Name = "ToolBoxControl";
            this.Size = new System.Drawing.Size(208, 307);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.TreeView TrVwControls;
        private System.Windows.Forms.ImageList ImgLstTree;
    }
}
