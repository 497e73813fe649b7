/*
 * A component wrapper around TextProccessParamsForm, which is created together with the wrapper.
 * ShowDialog opens the form modally, and Parameters reads the form's TextProcessParams afterwards.
 * Disposing the component also disposes the form, because InitializeComponent always creates
 * components.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ralrilor.Digest.View
{
    public class TextProccessParamsDialog : Component
    {
        private System.ComponentModel.IContainer components;
        private TextProccessParamsForm dialogForm = new TextProccessParamsForm();
        public TextProcessParams Parameters
        {
            get { return dialogForm.TextProcessParams; }
        }

        public TextProccessParamsDialog()
        {
            InitializeComponent();
        }
        
        public TextProccessParamsDialog(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        public DialogResult ShowDialog()
        {
            return dialogForm.ShowDialog();
        }
        

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                dialogForm.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
