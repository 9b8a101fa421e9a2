/*
 * A fixed-border, topmost about dialog whose texts, image and layout come from the form's
 * resources. When it loads it rewrites the second label's text, and its button closes the dialog.
 */
using System;
using System.Windows.Forms;
namespace SkyDB
{
public class AboutUs : Form
{
        
        public AboutUs() 
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            this.InitializeComponent();
        }

        private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Button button1;
	private System.Windows.Forms.PictureBox pictureBox1;
	private System.ComponentModel.Container components = null;

	protected override void Dispose(bool disposing)
	{
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutUs));
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.button1 = new System.Windows.Forms.Button();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.label1.Name = "label1";
        // 
        // label2
        // 
        resources.ApplyResources(this.label2, "label2");
        this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.label2.Name = "label2";
        // 
        // button1
        // 
        resources.ApplyResources(this.button1, "button1");
        this.button1.Name = "button1";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        // 
        // pictureBox1
        // 
        resources.ApplyResources(this.pictureBox1, "pictureBox1");
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.TabStop = false;
        // 
        // AboutUs
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.ForeColor = System.Drawing.SystemColors.ControlLight;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.Name = "AboutUs";
        this.Load += new System.EventHandler(this.AboutUs_Load);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
	}

	void AboutUs_Load(object sender, EventArgs e)
	{
     
        int i;
        string[] arr;
        string b;
        string s1;

        TopMost = true;

        s1   = this.label2.Text;

        // Splits on '\n' and drops the last character of each non-empty line, so 'Abc\r' becomes
        // 'Abc'. The lines are rejoined with "\r\n" after the version text is added to the first
        // line, which leaves a trailing line break.
        arr = s1.Split('\n');
        for( i=0;i<arr.Length;i++) {
            b = arr[i];
            if( b.Length!= 0)
                arr[i] = b.Substring(0,(b.Length-1));
        }
        arr[0] = arr[0] + " Ver." + "2.00" + "β";

        s1 = "";
        for( i=0;i<arr.Length;i++) {
            s1 = s1 +   arr[i] + "\r\n" ; 
        }

        label2.Text = s1;
    }

	void button1_Click(object sender, EventArgs e)
	{
        Close();
	}
}
}
