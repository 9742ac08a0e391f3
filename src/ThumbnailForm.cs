/*
 * Builds a form holding one trace control per channel, fills them from decimated data, and returns
 * their pictures stacked vertically as one bitmap. CreateThumbnail makes the form, GetThumbnail
 * fills the charts and then captures them, and CombineImages joins the captures. Every later step
 * reads the channel-to-control map filled in the constructor, so any channel key other than the
 * two created ones throws on lookup.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Drawing;
using KeysightTrace;

namespace Keysight.Wfe.Common
{
    public class ThumbnailForm : Form
    {
        IDictionary<enumChannelID, TraceCtrl> _mapCh2Trace;
        private GroupBox grpBox_Preview;
        private GroupBox groupBox1;
        private System.ComponentModel.IContainer components = null;

        public ThumbnailForm()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it adds the trace controls to the group
            // boxes created there.
            CreateTraceControl();
        }

        private void CreateTraceControl()
        {
            _mapCh2Trace = new Dictionary<enumChannelID, TraceCtrl>();
            TraceCtrl oTraceCtl = null;
            // Channel 1
            enumChannelID eChannelID = enumChannelID.eChannel1;
            oTraceCtl = new TraceCtrl(eChannelID);
            oTraceCtl.Name = "_oTraceCtl_Preview" + eChannelID.ToString();
            SetChartProperties(oTraceCtl);
            oTraceCtl.Dock = DockStyle.Fill;
            _mapCh2Trace.Add(eChannelID, oTraceCtl);
            // Channel 1 goes in the upper group box; channel 2 goes in the lower one.
            grpBox_Preview.Controls.Add(oTraceCtl);

            // Channel 2
            eChannelID = enumChannelID.eChannel2;
            oTraceCtl = new TraceCtrl(eChannelID);
            oTraceCtl.Name = "_oTraceCtl_Preview" + eChannelID.ToString();
            SetChartProperties(oTraceCtl);
            // Set after SetChartProperties, which makes every trace yellow; reversing the order
            // would leave channel 2 yellow.
            oTraceCtl.DrawColor = Color.LightGreen;
            oTraceCtl.Dock = DockStyle.Fill;
            _mapCh2Trace.Add(eChannelID, oTraceCtl);
            groupBox1.Controls.Add(oTraceCtl);
        }

        /// <summary>
        /// Removes the annotation lines on all four sides, hides both axis annotations, and sets 8
        /// by 5 grid ticks with a 2-pixel yellow trace.
        /// </summary>
        private void SetChartProperties(TraceCtrl oTraceCtl)
        {
            oTraceCtl.TabIndex = 0;
            oTraceCtl.AnnotationLeftLines = 0;
            oTraceCtl.AnnotationRightLines = 0;
            oTraceCtl.AnnotationBottomLines = 0;
            oTraceCtl.AnnotationTopLines = 0;
            oTraceCtl.AnnotationYVisible = false;
            oTraceCtl.AnnotationXVisible = false;
            oTraceCtl.GridXTicks = 8;
            oTraceCtl.GridYTicks = 5;
            oTraceCtl.DrawColor = Color.Yellow;
            oTraceCtl.DrawLineWidth = 2;
        }

        private void ResizeTraceArea(IDictionary<enumChannelID, float[]> odata)
        {
            Size rSize = grpBox_Preview.Size;
            TraceCtrl oTrace;
            if (odata.Keys.Count == 1)
            {
                oTrace = _mapCh2Trace[enumChannelID.eChannel1];
                oTrace.Dock = DockStyle.Fill;
            }
            else
            {
                oTrace = _mapCh2Trace[enumChannelID.eChannel1];
                oTrace.Size = new Size(rSize.Width, rSize.Height / 2);
                oTrace.Dock = DockStyle.Top;

                oTrace = _mapCh2Trace[enumChannelID.eChannel2];
                oTrace.Size = new Size(rSize.Width, rSize.Height / 2);
                oTrace.Dock = DockStyle.Bottom;
            }
        }
        /// <summary>
        /// A null map is skipped. Otherwise each given channel is loaded, set to vertical Y ticks,
        /// and repainted at once by Refresh so the capture that follows shows the new data.
        /// </summary>
        private void PopulateCharts(IDictionary<enumChannelID, DecimatedDataRequest> mapCh2ReduceData)
        {
            if (mapCh2ReduceData != null)
            {
                DecimatedDataRequest odata;
                TraceCtrl oTrace;

                foreach (var eCh in mapCh2ReduceData.Keys)
                {
                    odata = mapCh2ReduceData[eCh];
                    oTrace = _mapCh2Trace[eCh];
                    oTrace.PopulateChart(ref odata);
                    oTrace.YAxisStyle = KeysightTrace.TrcYAxisStyle.VERTTICKS;
                    oTrace.Invalidate();
                    oTrace.Refresh();
                }
            }
        }
        private Image GetDisplayedImage(IDictionary<enumChannelID
                                        , DecimatedDataRequest> mapCh2ReduceData)
        {
            CImage oPreview = new CImage();
            Collection<Image> colofImages = new Collection<Image>();
            // Channel 1 is captured unless channel 2 was given alone; channel 2 is added below it
            // when more than one channel was given.
            enumChannelID eFirst = enumChannelID.eChannel1;
            // With an empty map no key matches, so channel 1 is captured as it stands. Example:
            // keys {eChannel2} give one image of channel 2; keys {eChannel1, eChannel2} give
            // channel 1 above channel 2.
            if (mapCh2ReduceData.Keys.Count == 1 && mapCh2ReduceData.ContainsKey(enumChannelID.eChannel2))
                eFirst = enumChannelID.eChannel2;
            colofImages.Add(_mapCh2Trace[eFirst].GetImage());
            if (mapCh2ReduceData.Keys.Count > 1)
                colofImages.Add(_mapCh2Trace[enumChannelID.eChannel2].GetImage());
            return CombineImages(colofImages);
        }
        private Image CombineImages(Collection<Image> images)
        {
            // Width comes from the first image, and height assumes every image is as tall as the
            // first; at least one image is needed. Example: two 300×150 captures give a 300×300
            // bitmap with the second drawn at y 150, and the black fill shows wherever an image is
            // narrower.
            int width = images[0].Width;
            int height = images[0].Height * images.Count;
            Bitmap newBitmap = new Bitmap(width, height);
            using (Graphics gfx = Graphics.FromImage(newBitmap))
            {
                gfx.Clear(Color.Black);
                int offset = 0;
                foreach (Bitmap bmp in images)
                {
                    gfx.DrawImage(bmp, new Rectangle(0, offset, bmp.Width, bmp.Height));
                    offset += bmp.Height;
                }
            }

            return newBitmap;
        }
        public Image GetThumbnail(IDictionary<enumChannelID, DecimatedDataRequest> mapCh2ReduceData)
        {
            // Charts are filled before capture; capturing first would picture empty or stale
            // traces.
            PopulateCharts(mapCh2ReduceData);
            return GetDisplayedImage(mapCh2ReduceData);
        }
        /// <summary>
        /// Creates a new form for every call; that form is not shown, and is disposed once the
        /// image is made.
        /// </summary>
        public static Image CreateThumbnail(IDictionary<enumChannelID, DecimatedDataRequest> mapCh2ReduceData)
        {
            using (ThumbnailForm oThumbnailForm = new ThumbnailForm())
            {
                return oThumbnailForm.GetThumbnail(mapCh2ReduceData);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only base.Dispose does work, and that
            // also disposes the child trace controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two 365×164 group boxes, at y 12 and y 182, in a 389×355 client area, with
        /// layout suspended until both are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpBox_Preview = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.SuspendLayout();
            // 
            // grpBox_Preview
            // 
            this.grpBox_Preview.Location = new Point(12, 12);
            this.grpBox_Preview.Name = "grpBox_Preview";
            this.grpBox_Preview.Size = new Size(365, 164);
            this.grpBox_Preview.TabIndex = 0;
            this.grpBox_Preview.TabStop = false;
            this.grpBox_Preview.Text = "groupBox1";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new Point(12, 182);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(365, 164);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // ThumbnailForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(389, 355);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpBox_Preview);
            this.Name = "ThumbnailForm";
            this.Text = "ThumbnailForm";
            this.ResumeLayout(false);
        }
    }
}
