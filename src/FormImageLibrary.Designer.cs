namespace WELTEZA
{
    partial class FormImageLibrary
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImageLibrary));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.imageListView1 = new Manina.Windows.Forms.ImageListView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.imageListView2 = new Manina.Windows.Forms.ImageListView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.imageListView3 = new Manina.Windows.Forms.ImageListView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.imageListView4 = new Manina.Windows.Forms.ImageListView();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.imageListView5 = new Manina.Windows.Forms.ImageListView();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.imageListView6 = new Manina.Windows.Forms.ImageListView();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.imageListView7 = new Manina.Windows.Forms.ImageListView();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.imageListView8 = new Manina.Windows.Forms.ImageListView();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(907, 581);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.imageListView1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(899, 552);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Protection";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // imageListView1
            // 
            this.imageListView1.DefaultImage = ((System.Drawing.Image)(resources.GetObject("imageListView1.DefaultImage")));
            this.imageListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListView1.ErrorImage = ((System.Drawing.Image)(resources.GetObject("imageListView1.ErrorImage")));
            this.imageListView1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.imageListView1.Location = new System.Drawing.Point(3, 3);
            this.imageListView1.Name = "imageListView1";
            this.imageListView1.Size = new System.Drawing.Size(893, 546);
            this.imageListView1.TabIndex = 3;
            this.imageListView1.Text = "";
            this.imageListView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.imageListView1_MouseDoubleClick);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.imageListView2);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(899, 552);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Icon";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // imageListView2
            // 
            this.imageListView2.DefaultImage = ((System.Drawing.Image)(resources.GetObject("imageListView2.DefaultImage")));
            this.imageListView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListView2.ErrorImage = ((System.Drawing.Image)(resources.GetObject("imageListView2.ErrorImage")));
            this.imageListView2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.imageListView2.Location = new System.Drawing.Point(3, 3);
            this.imageListView2.Name = "imageListView2";
            this.imageListView2.Size = new System.Drawing.Size(893, 546);
            this.imageListView2.TabIndex = 3;
            this.imageListView2.Text = "";
            this.imageListView2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.imageListView2_MouseDoubleClick);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.imageListView3);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(899, 552);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Nature";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // imageListView3
            // 
            this.imageListView3.DefaultImage = ((System.Drawing.Image)(resources.GetObject("imageListView3.DefaultImage")));
            this.imageListView3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListView3.ErrorImage = ((System.Drawing.Image)(resources.GetObject("imageListView3.ErrorImage")));
            this.imageListView3.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.imageListView3.Location = new System.Drawing.Point(0, 0);
            this.imageListView3.Name = "imageListView3";
            this.imageListView3.Size = new System.Drawing.Size(899, 552);
            this.imageListView3.TabIndex = 3;
            this.imageListView3.Text = "";
            this.imageListView3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.imageListView3_MouseDoubleClick);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.imageListView4);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(899, 552);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Business";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // imageListView4
            // 
            this.imageListView4.DefaultImage = ((System.Drawing.Image)(resources.GetObject("imageListView4.DefaultImage")));
            this.imageListView4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListView4.ErrorImage = ((System.Drawing.Image)(resources.GetObject("imageListView4.ErrorImage")));
            this.imageListView4.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.imageListView4.Location = new System.Drawing.Point(0, 0);
            this.imageListView4.Name = "imageListView4";
            this.imageListView4.Size = new System.Drawing.Size(899, 552);
            this.imageListView4.TabIndex = 3;
            this.imageListView4.Text = "";
            this.imageListView4.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.imageListView4_MouseDoubleClick);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.imageListView5);
            this.tabPage5.Location = new System.Drawing.Point(4, 25);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(899, 552);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Digital";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // imageListView5
            // 
            this.imageListView5.DefaultImage = ((System.Drawing.Image)(resources.GetObject("imageListView5.DefaultImage")));
            this.imageListView5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListView5.ErrorImage = ((System.Drawing.Image)(resources.GetObject("imageListView5.ErrorImage")));
            this.imageListView5.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.imageListView5.Location = new System.Drawing.Point(0, 0);
            this.imageListView5.Name = "imageListView5";
            this.imageListView5.Size = new System.Drawing.Size(899, 552);
            this.imageListView5.TabIndex = 3;
            this.imageListView5.Text = "";
            this.imageListView5.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.imageListView5_MouseDoubleClick);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.imageListView6);
            this.tabPage6.Location = new System.Drawing.Point(4, 25);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(899, 552);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Cartoon";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // imageListView6
            // 
            this.imageListView6.DefaultImage = ((System.Drawing.Image)(resources.GetObject("imageListView6.DefaultImage")));
            this.imageListView6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListView6.ErrorImage = ((System.Drawing.Image)(resources.GetObject("imageListView6.ErrorImage")));
            this.imageListView6.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.imageListView6.Location = new System.Drawing.Point(0, 0);
            this.imageListView6.Name = "imageListView6";
            this.imageListView6.Size = new System.Drawing.Size(899, 552);
            this.imageListView6.TabIndex = 3;
            this.imageListView6.Text = "";
            this.imageListView6.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.imageListView6_MouseDoubleClick);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.imageListView7);
            this.tabPage7.Location = new System.Drawing.Point(4, 25);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(899, 552);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "Life";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // imageListView7
            // 
            this.imageListView7.DefaultImage = ((System.Drawing.Image)(resources.GetObject("imageListView7.DefaultImage")));
            this.imageListView7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListView7.ErrorImage = ((System.Drawing.Image)(resources.GetObject("imageListView7.ErrorImage")));
            this.imageListView7.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.imageListView7.Location = new System.Drawing.Point(0, 0);
            this.imageListView7.Name = "imageListView7";
            this.imageListView7.Size = new System.Drawing.Size(899, 552);
            this.imageListView7.TabIndex = 3;
            this.imageListView7.Text = "";
            this.imageListView7.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.imageListView7_MouseDoubleClick);
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.imageListView8);
            this.tabPage8.Location = new System.Drawing.Point(4, 25);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(899, 552);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "Love";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // imageListView8
            // 
            this.imageListView8.DefaultImage = ((System.Drawing.Image)(resources.GetObject("imageListView8.DefaultImage")));
            this.imageListView8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListView8.ErrorImage = ((System.Drawing.Image)(resources.GetObject("imageListView8.ErrorImage")));
            this.imageListView8.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.imageListView8.Location = new System.Drawing.Point(0, 0);
            this.imageListView8.Name = "imageListView8";
            this.imageListView8.Size = new System.Drawing.Size(899, 552);
            this.imageListView8.TabIndex = 3;
            this.imageListView8.Text = "";
            this.imageListView8.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.imageListView8_MouseDoubleClick);
            // 
            // FormImageLibrary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::WELTEZA.Properties.Resources.gradientinverted;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(907, 581);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormImageLibrary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Image Library";
            this.Load += new System.EventHandler(this.FormImageLibrary_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private Manina.Windows.Forms.ImageListView imageListView1;
        private System.Windows.Forms.TabPage tabPage2;
        private Manina.Windows.Forms.ImageListView imageListView2;
        private System.Windows.Forms.TabPage tabPage3;
        private Manina.Windows.Forms.ImageListView imageListView3;
        private System.Windows.Forms.TabPage tabPage4;
        private Manina.Windows.Forms.ImageListView imageListView4;
        private System.Windows.Forms.TabPage tabPage5;
        private Manina.Windows.Forms.ImageListView imageListView5;
        private System.Windows.Forms.TabPage tabPage6;
        private Manina.Windows.Forms.ImageListView imageListView6;
        private System.Windows.Forms.TabPage tabPage7;
        private Manina.Windows.Forms.ImageListView imageListView7;
        private System.Windows.Forms.TabPage tabPage8;
        private Manina.Windows.Forms.ImageListView imageListView8;
    }
}
