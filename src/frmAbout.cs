/*
 * About window showing the assembly's embedded icon, name and product version. The designer code
 * builds three fixed, top-anchored controls, and the Load handler fills them when the form is
 * shown. Any exception in that handler is swallowed, leaving the remaining placeholder text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Reflection;
using System.IO;

public class frmAbout : System.Windows.Forms.Form
{
	private System.Windows.Forms.PictureBox picIcon;
	private System.Windows.Forms.Label lblAppName;
	private System.Windows.Forms.Label lblVersion;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null; 

	public frmAbout()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Designer components are disposed only on explicit disposal. The base call sits in finally so
	/// the form is released even if that throws.
	/// </summary>
	protected override void  Dispose( bool disposing )
	{
		try
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
		}
		finally
		{
			base.Dispose( disposing );
		}
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        this.picIcon = new System.Windows.Forms.PictureBox();
        this.lblAppName = new System.Windows.Forms.Label();
        this.lblVersion = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
        this.SuspendLayout();
        // 
        // picIcon
        // 
        this.picIcon.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.picIcon.Location = new System.Drawing.Point(130, 30);
        this.picIcon.Name = "picIcon";
        this.picIcon.Size = new System.Drawing.Size(48, 48);
        this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picIcon.TabIndex = 0;
        this.picIcon.TabStop = false;
        // 
        // lblAppName
        // 
        this.lblAppName.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.lblAppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblAppName.Location = new System.Drawing.Point(59, 90);
        this.lblAppName.Name = "lblAppName";
        this.lblAppName.Size = new System.Drawing.Size(194, 19);
        this.lblAppName.TabIndex = 1;
        this.lblAppName.Text = "App Name";
        this.lblAppName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // lblVersion
        // 
        this.lblVersion.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.lblVersion.Location = new System.Drawing.Point(118, 109);
        this.lblVersion.Name = "lblVersion";
        this.lblVersion.Size = new System.Drawing.Size(77, 14);
        this.lblVersion.TabIndex = 2;
        this.lblVersion.Text = "1.0";
        this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // frmAbout
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(312, 163);
        this.Controls.Add(this.lblVersion);
        this.Controls.Add(this.lblAppName);
        this.Controls.Add(this.picIcon);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "frmAbout";
        this.Text = "About";
        this.Load += new System.EventHandler(this.frmAbout_Load);
        ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
        this.ResumeLayout(false);

	}
	#endregion
	
	private void frmAbout_Load(object sender, EventArgs e)
	{
        try
        {
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();

            // When no resource has exactly this name, the stream is null and the picture stays
            // empty while the labels are still filled.
            System.IO.Stream file = thisExe.GetManifestResourceStream("app.ico"); //file must be "Embedded Resource"
            if(file != null)
            {
                // The icon is requested at 48 by 48 to match picIcon, then copied to a separate
                // bitmap, so the icon can be disposed at once.
                System.Drawing.Icon ico = new Icon(file, 48, 48);
                if(ico != null)
                {
                    System.Drawing.Bitmap bitmap = ico.ToBitmap();
                    ico.Dispose();
                    if(bitmap != null)
                    {
                        picIcon.Image = bitmap;
                    }
                }
                file.Close();
            }
            
            lblAppName.Text = thisExe.GetName().Name;
            // Application.ProductVersion reads the entry assembly, while the name above comes from
            // the executing assembly.
            lblVersion.Text = Application.ProductVersion;
        }
        catch(Exception)
        {
        }
	}
}
