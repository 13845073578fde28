/*
 * Builds a small window that shows the assembly's title, or its simple name when the title
 * attribute is absent, and its version. In splash mode the OK button is hidden, the control box
 * and taskbar entry are removed, and once the form is shown a thread-pool timer posts Close to the
 * UI thread after 3000 ms.
 */
namespace IPConfig
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the program's name and version from its assembly. As a splash it has no button and
    /// closes itself after three seconds.
    /// </summary>
    public class About : Form
    {
        private Label labelName;
        private Label labelVersion;
        private Button buttonOK;
        /// <summary>
        /// Created only for a splash, and held in a field so it stays referenced until it fires;
        /// with an Infinite period it fires once.
        /// </summary>
        private System.Threading.Timer closeTimer;

        public About(bool splash)
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
            labelName.Text = title != null ? title.Title : assembly.GetName().Name;
            Text = "About " + labelName.Text;
            labelVersion.Text = "Version " + assembly.GetName().Version;
            if (splash)
            {
                buttonOK.Visible = false;
                FormBorderStyle = FormBorderStyle.FixedSingle;
                ControlBox = false;
                ShowInTaskbar = false;
                // A thread timer: while the main window stays hidden, Mono's message loop runs no
                // Windows Forms timer, but it does run what is invoked.
                Shown += delegate { closeTimer = new System.Threading.Timer(state => BeginInvoke((MethodInvoker)Close), null, 3000, System.Threading.Timeout.Infinite); };
            }
        }

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font(this.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
            this.labelName.Location = new System.Drawing.Point(20, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(260, 24);
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(20, 52);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(260, 20);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(205, 85);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "Ok";
            // 
            // About
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(300, 125);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
