/*
 * A progress window shows a message, a status line, a trailing line and a progress bar while a
 * request is processed. Callers drive it through write-only properties that pass each value
 * straight to a control, and they learn of cancellation by subscribing to Canceled. The form does
 * not track progress or close itself; the caller does both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace CaldeBex
{
    public class AlertForm : Form
    {
        public string Message
        {
            set
            {
                this.lblMessage.Text = value;
            }
        }


        public int ProgressMaximumValue
        {
            set
            {
                this.pgbStatus.Maximum = value;
            }

        }

        public ProgressBarStyle ProgressStyle
        {
            set
            {
                this.pgbStatus.Style = value;
            }
        }

        /// <summary>
        /// ProgressBar rejects a Value outside Minimum..Maximum, so set ProgressMaximumValue first.
        /// For example, with the default maximum of 100, setting 180 throws, but after setting the
        /// maximum to 250 it is accepted.
        /// </summary>
        public int ProgressValue
        {
            set
            {
                this.pgbStatus.Value = value;
            }
        }

        public string trailMessage1
        {
            set
            {
                this.lblTrailMessage.Text = value;
            }
        }
        public string ProgressPercent
        {
            set
            {
                this.pgbStatus.Text = value;
            }
        }
        public  string prStatus 
        { 
          set 

          {
              this.lblprStatus.Text = value;
          } 
        }

        // This is our constructor. It's used to setup our initial
        // variables, events, and assigns our Windows Form Stuff to our Class Object
        public AlertForm()
        {
            InitializeComponent();
        }

        // Our Custom Events we are going to raise					
        public event EventHandler<EventArgs> Canceled;

        #region Events

        /// <summary>
        /// If there are no subscribers, the click does nothing. The form stays open either way, so
        /// a subscriber must stop the work and close the form.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Check to see if we have any subscribers
            if (Canceled != null)
            {
                // raise our event
                Canceled(this , e );
            }
        }

        #endregion Events

        #region ALert Form Control

        protected override void Dispose(bool disposing)
        {
            // components is disposed only if it was assigned; InitializeComponent here never
            // assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// TopMost keeps the window above other windows, and CenterParent places it over its owner.
        /// The fixed border and the hidden minimize and maximize boxes prevent resizing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertForm));
            this.lblMessage = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblprStatus = new System.Windows.Forms.Label();
            this.pgbStatus = new System.Windows.Forms.ProgressBar();
            this.lblTrailMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblMessage.Location = new System.Drawing.Point(9, 18);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(175, 18);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Please wait attempting to process your request.";
            // 
            // cmdCancel
            // 
            this.cmdCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.Location = new System.Drawing.Point(475, 84);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(94, 28);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblprStatus
            // 
            this.lblprStatus.AutoSize = true;
            this.lblprStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblprStatus.Location = new System.Drawing.Point(9, 42);
            this.lblprStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblprStatus.Name = "lblprStatus";
            this.lblprStatus.Size = new System.Drawing.Size(28, 16);
            this.lblprStatus.TabIndex = 3;
            this.lblprStatus.Text = "0%";
            // 
            // pgbStatus
            // 
            this.pgbStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pgbStatus.Location = new System.Drawing.Point(12, 70);
            this.pgbStatus.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pgbStatus.Name = "pgbStatus";
            this.pgbStatus.Size = new System.Drawing.Size(557, 9);
            this.pgbStatus.TabIndex = 6;
            // 
            // lblTrailMessage
            // 
            this.lblTrailMessage.AutoSize = true;
            this.lblTrailMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTrailMessage.Location = new System.Drawing.Point(9, 91);
            this.lblTrailMessage.Margin = new System.Windows.Forms.Padding(0);
            this.lblTrailMessage.Name = "lblTrailMessage";
            this.lblTrailMessage.Size = new System.Drawing.Size(28, 13);
            this.lblTrailMessage.TabIndex = 7;
            this.lblTrailMessage.Text = "0%";
            // 
            // AlertForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(579, 126);
            this.Controls.Add(this.lblTrailMessage);
            this.Controls.Add(this.pgbStatus);
            this.Controls.Add(this.lblprStatus);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lblMessage);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlertForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TorviNia OST Converter - Processing your request";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AlertForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private IContainer components;
        private Label lblMessage;
        private Button cmdCancel;
        private Label lblprStatus;
        private ProgressBar pgbStatus;
        private Label lblTrailMessage;

        private void AlertForm_Load(object sender, EventArgs e)
        {

        }
        #endregion ALert Form Control
    }
}
