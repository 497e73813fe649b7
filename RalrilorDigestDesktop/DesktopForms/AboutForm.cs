/*
 * Builds the About dialog entirely in code, with no designer file. The constructor lays out fixed
 * pixel bounds for a picture, a product line, a build line, a list of bundled components and an OK
 * button. The two static helpers supply the label texts. The product line comes from the active
 * product when one is set, otherwise from the given assembly.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Ralrilor.Common;

namespace Ralrilor.Digest.DesktopForms
{
    /// <summary>
    /// The About dialog: the product, its version and build, and the bundled components.
    /// </summary>
    public class AboutForm : Form
    {
        /// <summary>
        /// Builds the dialog for the given program assembly.
        /// </summary>
        public AboutForm(Assembly assembly)
        {
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 260);

            PictureBox picture = new PictureBox();
            picture.Image = Properties.Resources.new_about_picture_gt_pro;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.SetBounds(12, 12, 64, 64);

            Label productLabel = new Label();
            // The bold font is derived from the form's own font, so it keeps the dialog's typeface
            // and size.
            productLabel.Font = new Font(Font, FontStyle.Bold);
            productLabel.Text = GetProductName(assembly);
            productLabel.SetBounds(90, 12, 318, 20);

            Label buildLabel = new Label();
            buildLabel.Name = "buildLabel";
            buildLabel.Text = GetBuildText(assembly);
            buildLabel.SetBounds(90, 36, 318, 20);

            ListBox componentsList = new ListBox();
            componentsList.SetBounds(12, 90, 396, 120);
            // Each component entry is listed with its tabs turned into single spaces.
            foreach (string component in ForeignComponents.Instance.ForeignComponentsList)
            {
                componentsList.Items.Add(component.Replace('\t', ' '));
            }

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(333, 222, 75, 25);
            // Because the button's DialogResult is OK, pressing Enter or clicking it closes the
            // modal dialog with OK.
            AcceptButton = okButton;

            Controls.Add(picture);
            Controls.Add(productLabel);
            Controls.Add(buildLabel);
            Controls.Add(componentsList);
            Controls.Add(okButton);
        }

        /// <summary>
        /// The build line shown in About and in the processing dialog: "Build: " and the
        /// assembly version.
        /// </summary>
        public static string GetBuildText(Assembly assembly)
        {
            return "Build: " + assembly.GetName().Version;
        }

        private static string GetProductName(Assembly assembly)
        {
            Product product = Product.ActiveProduct;
            // ProductName "Digest" with Version "3.0" gives "Digest 3.0"; a missing product or an
            // empty name falls back to the assembly's simple name.
            if (product != null && !string.IsNullOrEmpty(product.ProductName))
            {
                return product.ProductName + " " + product.Version;
            }
            return assembly.GetName().Name;
        }
    }
}
