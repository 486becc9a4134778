using System;
using System.Drawing;
using System.Windows.Forms;
using SybeNia.Classes;

namespace SybeNia
{
    /// <summary>
    /// The main window: the setup options in a grid, whether SQL Server Express is installed, and
    /// a button that runs setup with those options.
    /// </summary>
    public class MainForm : Form
    {
        private SQLEmbeddedInstall _install = new SQLEmbeddedInstall();

        private Label _status = new Label();

        public MainForm()
        {
            this.Text = "SybeNia";
            this.ClientSize = new Size(480, 600);

            PropertyGrid options = new PropertyGrid();
            options.Dock = DockStyle.Fill;
            options.SelectedObject = _install;

            _status.Dock = DockStyle.Top;
            _status.TextAlign = ContentAlignment.MiddleLeft;

            Button install = new Button();
            install.Text = "Install";
            install.Dock = DockStyle.Bottom;
            install.Click += Install_Click;

            // The control added first is docked last, so the grid fills what the others leave.
            this.Controls.Add(options);
            this.Controls.Add(_status);
            this.Controls.Add(install);

            ShowStatus();
        }

        private void ShowStatus()
        {
            _status.Text = _install.IsExpressInstalled()
                ? "SQL Server Express is installed."
                : "SQL Server Express is not installed.";
        }

        private void Install_Click(object sender, EventArgs e)
        {
            string message = _install.InstallExpress();
            MessageBox.Show(this, message == "" ? "Setup has finished." : message, this.Text);
            ShowStatus();
        }
    }
}
