/*
 * Builds a fixed-size, top-most tool window, centred on screen and kept off the taskbar, with a
 * 32-pixel icon beside two text labels.
 */
namespace IPConfig
{
    using System.Windows.Forms;

    /// <summary>
    /// A small non-modal hint window: an icon and two lines of text.
    /// </summary>
    public class MsgForm : Form
    {
        public Label msg1;
        public Label msg2;
        public PictureBox myIcon;

        public MsgForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.msg1 = new System.Windows.Forms.Label();
            this.msg2 = new System.Windows.Forms.Label();
            this.myIcon = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // myIcon
            // 
            this.myIcon.Location = new System.Drawing.Point(12, 14);
            this.myIcon.Name = "myIcon";
            this.myIcon.Size = new System.Drawing.Size(32, 32);
            // 
            // msg1
            // 
            this.msg1.Location = new System.Drawing.Point(56, 14);
            this.msg1.Name = "msg1";
            this.msg1.Size = new System.Drawing.Size(480, 20);
            // 
            // msg2
            // 
            this.msg2.Location = new System.Drawing.Point(56, 38);
            this.msg2.Name = "msg2";
            this.msg2.Size = new System.Drawing.Size(480, 20);
            // 
            // MsgForm
            // 
            this.ClientSize = new System.Drawing.Size(550, 70);
            this.Controls.Add(this.myIcon);
            this.Controls.Add(this.msg1);
            this.Controls.Add(this.msg2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MsgForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IPConfig";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
