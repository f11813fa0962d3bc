/*
 * Sets up the about dialog when it is constructed. It takes the title, icon and top image from the
 * localization and settings managers, then chooses where the description and link text come from
 * based on the current culture and the configured app title. The OK button closes the form, and
 * clicking the link starts the URL held in settings.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using SytaNor.Framework.Utility;
using System.Diagnostics;

namespace SytaNor.Clients.CommonForms
{
	public partial class AboutForm : Form
	{
        LocalizationManager _localizationManager;
        /// <summary>
        /// Field initializers run before the constructor body, so the title is read from settings
        /// as soon as the instance is created.
        /// </summary>
        string _appTitle = SettingsManager.GetString("App_Title");

		public AboutForm(LocalizationManager Manager)
		{
            _localizationManager = Manager;
			// Must come before the assignments below, because the controls are null until this
			// creates them; the placeholder texts it sets are overwritten here.
			InitializeComponent();

            this.Text = _localizationManager.GetString("AboutForm_Message1");
            this.Icon = SettingsManager.GetIcon(SettingsManager.GetConfiguration("Icon"));
            this.pictureBox1.Image = SettingsManager.GetImage(SettingsManager.GetConfiguration("AboutTopImage"));

            // For the it-IT culture the texts come from settings rather than the localization
            // manager, and literal backslash-n sequences become real line breaks; the return skips
            // the title check, so the link stays visible.
            if (_localizationManager.CurrentCulture.Name == "it-IT")
            {
                this.lblDescription.Text = SettingsManager.GetString("AboutDescription").Replace("\\n", "\n");
                this.linkLabel1.Text = SettingsManager.GetString("AboutLinkText").Replace("\\n", "\n");
                return;
            }
            // The comparison ignores case, so any casing of "mysytanor" shows the localized
            // description and link; every other title hides the link.
            if (String.Compare(_appTitle, "mysytanor",true)==0 )
            {
                this.lblDescription.Text = _localizationManager.GetString("AboutForm_lblDescription");
                this.linkLabel1.Text = _localizationManager.GetString("AboutForm_linkLabel1");
            }
            else
            {
                this.lblDescription.Text = _localizationManager.GetString("AboutForm_lblDescription2");
                this.linkLabel1.Visible = false;
            }
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void AboutForm_Load(object sender, EventArgs e)
		{

		}

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the configured link value straight to Process.Start.
            Process.Start(SettingsManager.GetString("AboutLinkUrl"));
        }
	}
}
