/*
 * Shows a borderless modal progress dialog that gathers the chosen sources into text segments,
 * checks the encoded request size against a limit fetched from the processor, and starts
 * asynchronous digest processing. Files are read one at a time inside a retry loop driven by the
 * user's answer to an error box, while clipboard items become plain text segments. Progress events
 * update the stage label and progress bar, the end event closes the form, and the Cancel button
 * asks the processor to abort. The processor passed to the constructor carries both event
 * subscriptions and every later call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DigestClient;

using System.Runtime.Remoting.Lifetime;
using CommonUtils;
using Ralrilor.Digest.DesktopForms;

using Messages = CommonUtils.UserMessages;

namespace Ralrilor.Digest
{
    public class GetDigestForm : Form, ITextProcessingDialog
    {
        protected IDigestProcessorAsync _DigestProcessorAsync;

        /// <summary>
        /// Read straight from the processor, so it holds whatever the processor last stored rather
        /// than a value kept by the form.
        /// </summary>
        public TextProcessingResult TextProcessingResult
        {
            get
            {
                return DigestProcessorAsync.LastProcessingResult;
            }
        }

        public IDigestProcessorAsync DigestProcessorAsync
        {
            get
            {
                return _DigestProcessorAsync;
            }
            set
            {
                _DigestProcessorAsync = value;
            }
        }

        private Assembly _currentAssembly;

        #region Designer components

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX;
        private System.Windows.Forms.Label inprogerssLabel;
        private System.Windows.Forms.Label lBuild;
        private Isv738.Controls.TranslationAgent translationAgent1;
        private Button button1;
        private Label processingStageLabel;

        #endregion
        /// <summary>
        /// The assembly is kept only for the build label set on Load. Subscribing here, before any
        /// ShowDialog call, lets progress and end events raised after BeginProcessText reach this
        /// form.
        /// </summary>
        public GetDigestForm(IDigestProcessorAsync digestProcessorAsync, Assembly assembly)
        {
            InitializeComponent();
            // Clears the designer placeholder so no stray text shows before the first progress
            // event.
            processingStageLabel.Text = "";
            _currentAssembly = assembly;
            DigestProcessorAsync = digestProcessorAsync;
            DigestProcessorAsync.ProcessingProgressAsync += new ProcessingProgressHandler(singleDigestProcessorAsync_ProcessingProgressAsync);
            DigestProcessorAsync.ProcessingEndAsync += new ProcessingProgressHandler(singleDigestProcessorAsync_ProcessingEndAsync);
        }

        /// <summary>
        /// Closing ends the modal loop entered in ShowDialog, which then returns OK.
        /// </summary>
        private void singleDigestProcessorAsync_ProcessingEndAsync(object sender, DigestProgressArgs args)
        {
            Close();
        }

        private void singleDigestProcessorAsync_ProcessingProgressAsync(object sender, DigestProgressArgs args)
        {
            processingStageLabel.Text = args.Stage;
            // Done is scaled by 100 and truncated by the cast, e.g. 0.427 becomes 42.
            progressBarX.Value = (int)(args.Done * 100);
        }

        public DialogResult ShowDialog(IWin32Window owner, IEnumerable<BaseSourceItem> files, TextProcessParams textProcessingParams)
        {
            var segments = new List<TextSegment>();
            foreach (BaseSourceItem item in files)
            {
                if (item is FileItem)
                {
                    // The same file is read again until it loads, the user skips it, or the user
                    // stops the whole operation.
                    bool cycled = true;
                    while (cycled)
                    {
                        DialogResult result = DialogResult.None;
                        String fileName = ((FileItem)item).FilePath;
                        try
                        {
                            segments.Add(TextSegment.CreateBinaryTextSegment(fileName));
                            break;
                        }
                        catch (System.IO.FileNotFoundException)
                        {
                            // The file-not-found and file-load handlers sit before the general
                            // IOException handler so their own messages are shown instead of the
                            // exception text.
                            result = ShowDialog(Messages.FileNotExists);
                        }
                        catch (System.IO.FileLoadException)
                        {
                            result = ShowDialog(Messages.FileBusy);
                        }
                        catch (System.IO.IOException exception)
                        {
                            result = ShowDialog(exception.Message);
                        }
                        catch (System.OutOfMemoryException)
                        {
                            // Only this box offers Yes/No: Yes retries the file and No cancels the
                            // whole dialog.
                            result = MessageBox.Show(Messages.OutOfMemory, Messages.Error, MessageBoxButtons.YesNo,
                              MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
                        }
                        catch (System.Exception exception)
                        {
                            result = ShowDialog(exception.Message);
                        }
                        // Retry and Yes match no case, so the while loop runs again. Ignore drops
                        // this file, Abort returns Abort, and No returns Cancel.
                        switch (result)
                        {
                            case DialogResult.Abort:
                                return DialogResult.Abort;

                            case DialogResult.Ignore:
                                cycled = false;
                                break;

                            case DialogResult.No:
                                return DialogResult.Cancel;
                        }
                    }
                }
                if (item is ClipboardItem)
                {
                    segments.Add(TextSegment.CreatePlainTextSegment(item.View, ((ClipboardItem)item).Text));
                }
            }
            // Runs even when every file was skipped and the segment list is empty.
            return ShowDialog(owner, segments, textProcessingParams);
        }


        public DialogResult ShowDialog(IWin32Window owner, List<TextSegment> segments, TextProcessParams textProcessingParams)
        {

            // When the size check fails, nothing is sent and no window is shown, and the caller
            // receives Cancel.
            if (CheckCorrectSize(textProcessingParams, segments))
            {

                // BeginProcessText returns while the work continues. base.ShowDialog then blocks
                // until the end handler closes the form, and OK is returned whenever the dialog
                // was shown, so callers read TextProcessingResult for the outcome.
                DigestProcessorAsync.BeginProcessText("", segments, textProcessingParams);
                base.ShowDialog(owner);
                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// A null parameter means no limit is applied. Any exception from fetching the limit or
        /// measuring the request is reported as a connection error and returns false. Example: an
        /// encoded size of 120000 against a limit of 100000 shows both numbers and returns false.
        /// </summary>
        protected virtual bool CheckCorrectSize(TextProcessParams textProcessingParams, List<TextSegment> segments)
        {
            GlobalParam param = null;
            try
            {
                param = DigestProcessorAsync.GetGlobalParam(GlobalParam.Params.MaxQuerySize);
                int size = GetQuerySize(textProcessingParams, segments);
                if (param != null)
                    if (size > param.MaxQuerySize)
                    {
                        MessageBox.Show(String.Format(Messages.ErrorBigQuerySize, size, param.MaxQuerySize),
                                        Messages.Error,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1);
                        return false;
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Messages.ErrorInTcpConnection + ex.Message, Messages.Error, MessageBoxButtons.OK,
                               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The form is not closed here; closing is left to the end event handler.
        /// </summary>
        private void cancelLabel_Click(object sender, EventArgs e)
        {
            DigestProcessorAsync.AbortCurrentProcessing();
            MessageBox.Show(Messages.AbortedByUser, Messages.Error,
                      MessageBoxButtons.OK, MessageBoxIcon.Error,
                      MessageBoxDefaultButton.Button1);
        }

        protected virtual Boolean CheckCorrectSourcesSize()
        {
            return true;
        }

        /// <summary>
        /// Retry/abort/ignore box with Ignore as the default button, used by the file-reading loop.
        /// </summary>
        DialogResult ShowDialog(String text)
        {
            return MessageBox.Show(text, Messages.Error,
                                   MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error,
                                   MessageBoxDefaultButton.Button3);
        }


        /// <summary>
        /// Sets the build text even though lBuild starts hidden.
        /// </summary>
        private void GetDigetsForm_Load(object sender, EventArgs e)
        {
            lBuild.Text = AboutForm.GetBuildText(_currentAssembly);
        }

        /// <summary>
        /// Builds the full request as it would be sent, with the XML parameters and the segments
        /// framed by the transport protocol, and measures its byte length. The limit is therefore
        /// compared against the encoded size, not the raw text length.
        /// </summary>
        private static int GetQuerySize(TextProcessParams textProcessParams, List<TextSegment> textSegments)
        {
            var digestQuery = new DigestQuery(DigestQueryType.TextProcessing);
            textProcessParams.FillXmlElement(digestQuery.QueryParams);
            QuerySegment querySegment = new QuerySegment(SegmentType.XmlSegment, digestQuery.ToArray());
            var protocol = new DigestTransportProtocol(querySegment, textSegments);
            return protocol.AsByteArray().Length;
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
            components = new System.ComponentModel.Container();
            progressBarX = new DevComponents.DotNetBar.Controls.ProgressBarX();
            inprogerssLabel = new System.Windows.Forms.Label();
            lBuild = new System.Windows.Forms.Label();
            translationAgent1 = new Isv738.Controls.TranslationAgent(components);
            button1 = new System.Windows.Forms.Button();
            processingStageLabel = new System.Windows.Forms.Label();
            SuspendLayout();
            // progressBarX
            progressBarX.BackgroundStyle.Class = "";
            progressBarX.Location = new System.Drawing.Point(170, 75);
            progressBarX.Name = "progressBarX";
            progressBarX.Size = new System.Drawing.Size(215, 10);
            progressBarX.TabIndex = 0;
            progressBarX.Text = "progressBarX1";
            // inprogerssLabel
            inprogerssLabel.AutoSize = true;
            inprogerssLabel.BackColor = System.Drawing.Color.Transparent;
            inprogerssLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            inprogerssLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            inprogerssLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            inprogerssLabel.Location = new System.Drawing.Point(170, 25);
            inprogerssLabel.Margin = new System.Windows.Forms.Padding(0);
            inprogerssLabel.Name = "inprogerssLabel";
            inprogerssLabel.Size = new System.Drawing.Size(120, 16);
            inprogerssLabel.TabIndex = 8;
            inprogerssLabel.Text = "Creating recap ...";
            // lBuild
            lBuild.AutoSize = true;
            lBuild.BackColor = System.Drawing.Color.Transparent;
            lBuild.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            lBuild.Location = new System.Drawing.Point(9, 9);
            lBuild.Name = "lBuild";
            lBuild.Size = new System.Drawing.Size(36, 13);
            lBuild.TabIndex = 10;
            lBuild.Text = "Build: ";
            lBuild.Visible = false;
            // translationAgent1
            translationAgent1.ControlsHolder = this;
            // button1
            button1.BackColor = System.Drawing.SystemColors.Control;
            button1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            button1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(44)))), ((int)(((byte)(62)))));
            button1.Location = new System.Drawing.Point(240, 120);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 11;
            button1.Text = "Cancel";
            button1.UseVisualStyleBackColor = false;
            button1.Click += new System.EventHandler(cancelLabel_Click);
            // processingStageLabel
            processingStageLabel.BackColor = System.Drawing.Color.Transparent;
            processingStageLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            processingStageLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(64)))));
            processingStageLabel.Location = new System.Drawing.Point(170, 45);
            processingStageLabel.Name = "processingStageLabel";
            processingStageLabel.Size = new System.Drawing.Size(215, 23);
            processingStageLabel.TabIndex = 12;
            processingStageLabel.Text = "label1";
            // GetDigestForm
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            BackgroundImage = global::Ralrilor.Digest.Properties.Resources.fullbackGround;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ClientSize = new System.Drawing.Size(400, 155);
            ControlBox = false;
            Controls.Add(processingStageLabel);
            Controls.Add(button1);
            Controls.Add(lBuild);
            Controls.Add(inprogerssLabel);
            Controls.Add(progressBarX);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "GetDigestForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Load += new System.EventHandler(GetDigetsForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }


    }
}
