/*
 * A panel of check boxes that each stand for one Requisitions flag, grouped with their option
 * controls. SetTextSettingsToView copies the flags from TextProcessParams onto the boxes, and
 * GetTextSettingsFromView builds the flags back from the checked boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrilor.Digest.View
{
    public class RequisitionsControl : UserControl, ITextSettings
    {
        private System.ComponentModel.IContainer components;
        private RequisitionCheckBox Keywords;
        private RequisitionCheckBox Digest;
        private RequisitionCheckBox NamedEntities;
        private RequisitionCheckBox SourceStructure;
        private KeywordsControl keywordsControl1;
        private DigestSizeControl digestSizeControl1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Isv738.Controls.TranslationAgent translationAgent;

        private List<RequisitionCheckBox> CheckedRequisitions = new List<RequisitionCheckBox>();

        public RequisitionsControl()
        {
            InitializeComponent();
            // InitRequisitions has to run after InitializeComponent, because it overwrites a flag
            // the designer code sets.
            InitRequisitions();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.translationAgent = new Isv738.Controls.TranslationAgent(this.components);
            this.NamedEntities = new RequisitionCheckBox();
            this.SourceStructure = new RequisitionCheckBox();
            this.digestSizeControl1 = new DigestSizeControl();
            this.Digest = new RequisitionCheckBox();
            this.Keywords = new RequisitionCheckBox();
            this.keywordsControl1 = new KeywordsControl();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Keywords);
            this.groupBox1.Controls.Add(this.keywordsControl1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(289, 126);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.digestSizeControl1);
            this.groupBox2.Controls.Add(this.Digest);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 126);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(289, 124);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.NamedEntities);
            this.groupBox3.Controls.Add(this.SourceStructure);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 250);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(289, 115);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            // 
            // translationAgent
            // 
            this.translationAgent.ControlsHolder = this;
            // 
            // NamedEntities
            // 
            this.NamedEntities.AutoSize = true;
            this.NamedEntities.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.NamedEntities.Location = new System.Drawing.Point(16, 24);
            this.NamedEntities.Name = "NamedEntities";
            this.NamedEntities.Requisition = Requisitions.NamedEntities;
            this.NamedEntities.Size = new System.Drawing.Size(96, 17);
            this.NamedEntities.TabIndex = 3;
            this.NamedEntities.Text = "Named entities";
            this.NamedEntities.UseVisualStyleBackColor = true;
            // 
            // SourceStructure
            // 
            this.SourceStructure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SourceStructure.AutoSize = true;
            this.SourceStructure.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.SourceStructure.Location = new System.Drawing.Point(146, 24);
            this.SourceStructure.Name = "SourceStructure";
            this.SourceStructure.Requisition = Requisitions.Source;
            this.SourceStructure.Size = new System.Drawing.Size(115, 17);
            this.SourceStructure.TabIndex = 4;
            this.SourceStructure.Text = "Source + Structure";
            this.SourceStructure.UseVisualStyleBackColor = true;
            // 
            // digestSizeControl1
            // 
            this.digestSizeControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.digestSizeControl1.Location = new System.Drawing.Point(25, 42);
            this.digestSizeControl1.Name = "digestSizeControl1";
            this.digestSizeControl1.Size = new System.Drawing.Size(247, 70);
            this.digestSizeControl1.TabIndex = 6;
            // 
            // Digest
            // 
            this.Digest.AutoSize = true;
            this.Digest.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Digest.Location = new System.Drawing.Point(16, 19);
            this.Digest.Name = "Digest";
            this.Digest.Requisition = Requisitions.Digest;
            this.Digest.Size = new System.Drawing.Size(56, 17);
            this.Digest.TabIndex = 2;
            this.Digest.Text = "Digest";
            this.Digest.UseVisualStyleBackColor = true;
            this.Digest.CheckedChanged += new System.EventHandler(this.Digest_CheckedChanged);
            // 
            // Keywords
            // 
            this.Keywords.AutoSize = true;
            this.Keywords.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Keywords.Location = new System.Drawing.Point(16, 19);
            this.Keywords.Name = "Keywords";
            this.Keywords.Requisition = Requisitions.Keywords;
            this.Keywords.Size = new System.Drawing.Size(72, 17);
            this.Keywords.TabIndex = 1;
            this.Keywords.Text = "Keywords";
            this.Keywords.UseVisualStyleBackColor = true;
            this.Keywords.CheckedChanged += new System.EventHandler(this.Keywords_CheckedChanged);
            // 
            // keywordsControl1
            // 
            this.keywordsControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.keywordsControl1.Location = new System.Drawing.Point(28, 42);
            this.keywordsControl1.Name = "keywordsControl1";
            this.keywordsControl1.Size = new System.Drawing.Size(244, 77);
            this.keywordsControl1.TabIndex = 5;
            // 
            // RequisitionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "RequisitionsControl";
            this.Size = new System.Drawing.Size(289, 365);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private void InitRequisitions()
        {
            // Присваивает правильные значения: Html - 16, Font - 1
            SourceStructure.Requisition = Requisitions.SourceOrFontHtml;

            // Only boxes in this list take part in reading and writing the settings.
            CheckedRequisitions.Add(Keywords);
            CheckedRequisitions.Add(Digest);
            CheckedRequisitions.Add(NamedEntities);
            CheckedRequisitions.Add(SourceStructure);
        }
        #region Реализация ITextSettings

        /// <summary>
        /// A box is checked when any bit of its flag is set, so SourceStructure shows as checked if
        /// either of its combined bits is present.
        /// </summary>
        public void SetTextSettingsToView(TextProcessParams param)
        {
            foreach (RequisitionCheckBox ch in CheckedRequisitions)
            {
                ch.Checked = (((param.Requisitions & ch.Requisition) != Requisitions.Empty));
            }
        }

        /// <summary>
        /// Clears the flags first, so an unchecked box removes its bits; a checked SourceStructure
        /// adds both of its bits.
        /// </summary>
        public void GetTextSettingsFromView(TextProcessParams param)
        {
            param.Requisitions = Requisitions.Empty;
            foreach (RequisitionCheckBox ch in CheckedRequisitions)
            {
                if (ch.Checked)
                    param.Requisitions |= ch.Requisition;
            }
        }

        #endregion

        /// <summary>
        /// Keeps the keyword options usable only while Keywords is checked. The handler runs only
        /// when Checked actually changes.
        /// </summary>
        private void Keywords_CheckedChanged(object sender, EventArgs e)
        {
            keywordsControl1.Enabled = Keywords.Checked;
        }

        private void Digest_CheckedChanged(object sender, EventArgs e)
        {
            digestSizeControl1.Enabled = Digest.Checked;
        }

    }
}
