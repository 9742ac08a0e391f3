/*
 * Tests of image capture and help lookup in the Windows Forms layer: chart thumbnails for one or
 * two channels, images of a single trace control, a capture of a form hosted in another form, and
 * the choice of a localized help file. Chart data comes from DecimatedData.GetDecimatedData over a
 * full sample range, and the chart inside each trace control is found as its only AxTraceCtl
 * child.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AxKeysightTrace;
using Xunit;

namespace Keysight.Wfe.Common.Tests
{
    public class ImageAndHelpTests
    {
        private static DecimatedDataRequest Request(int samples, float level)
        {
            // Values cycle from level to level + 6, so requests built with different levels give
            // visibly different data.
            float[] data = Enumerable.Range(0, samples).Select(i => level + i % 7).ToArray();
            DecimatedDataRequest request = new DecimatedDataRequest { beginIdx = 0, endIdx = samples };
            // The request covers the whole array, from 0 to samples.
            DecimatedData.GetDecimatedData(new ReadOnlyCollection<float>(data), ref request);
            return request;
        }

        private static AxTraceCtl Chart(Control trace)
        {
            return trace.Controls.OfType<AxTraceCtl>().Single();
        }

        [Fact]
        public void ThumbnailShowsChannelOneAloneOrAboveChannelTwo()
        {
            DecimatedDataRequest first = Request(3000, 1), second = Request(500, 10);
            ThumbnailForm form = new ThumbnailForm();

            Image both = form.GetThumbnail(new Dictionary<enumChannelID, DecimatedDataRequest>
            {
                { enumChannelID.eChannel1, first }, { enumChannelID.eChannel2, second }
            });
            Image one = ThumbnailForm.CreateThumbnail(new Dictionary<enumChannelID, DecimatedDataRequest>
            {
                { enumChannelID.eChannel1, first }
            });

            // Group boxes are sorted by Top, so charts[0] is the upper chart and must hold channel
            // 1.
            AxTraceCtl[] charts = form.Controls.OfType<GroupBox>().OrderBy(g => g.Top)
                                      .Select(g => Chart(g.Controls.OfType<TraceCtrl>().Single())).ToArray();
            Assert.Equal(first.Data, charts[0].TraceThread.Data.Values);
            Assert.Equal(second.Data, charts[1].TraceThread.Data.Values);
            Assert.Equal(charts[0].ClientSize, one.Size);
            // With both channels the image is one chart wide and two charts high, channel 1 above
            // channel 2.
            Assert.Equal(new Size(one.Width, 2 * one.Height), both.Size);

            // After the lower group box is set to 100 pixels high, an image of channel 2 alone is
            // expected at that chart's client size.
            form.Controls.OfType<GroupBox>().OrderBy(g => g.Top).Last().Height = 100;
            Image two = form.GetThumbnail(new Dictionary<enumChannelID, DecimatedDataRequest> { { enumChannelID.eChannel2, second } });
            Assert.Equal(charts[1].ClientSize, two.Size);
        }

        [Fact]
        public void ChartImagesHaveTheChartsOrTheAskedSizeAndKeepTheColours()
        {
            TraceCtrl trace = new TraceCtrl(enumChannelID.eChannel1);
            Ui.Show(trace);
            DecimatedDataRequest request = Request(2000, 0);
            trace.PopulateChart(ref request);
            trace.DrawColor = Color.Red;

            Assert.Equal(Chart(trace).ClientSize, trace.GetImage().Size);
            // Preview images take the asked width and height instead of the chart's.
            Assert.Equal(new Size(300, 120), trace.GetImageForPreview(300, 120).Size);
            Assert.Equal(Color.Red, trace.DrawColor);
            // Taking images must leave the draw colour and the black grid background as they were.
            Assert.Equal(Color.Black, Chart(trace).GridBackColor);
        }

        [Fact]
        public void CapturesAHostedFormAndGivesNullForAFormWithoutParent()
        {
            Panel host = new Panel { Dock = DockStyle.Fill };
            Form main = Ui.Show(host);
            Form hosted = new Form { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Size = new Size(120, 80) };
            host.Controls.Add(hosted);
            hosted.Show();
            // Pending messages are processed so the hosted form is shown and laid out before it is
            // captured.
            Application.DoEvents();

            Image image = new CImage().GetImage(hosted);

            Assert.Equal(hosted.ClientSize, image.Size);
            // The capture must not leave the main form TopMost.
            Assert.False(main.TopMost);
            // A form with no parent gives null instead of an image.
            Assert.Null(new CImage().GetImage(new Form()));
        }

        [Theory]
        [InlineData("en-US", "Eng")]
        [InlineData("fr-FR", "Fre")]
        [InlineData("de-DE", "Deu")]
        [InlineData("ja-JP", "Jap")]
        [InlineData("ko-KR", "Kor")]
        [InlineData("ru-RU", "Rus")]
        [InlineData("it-IT", "")]
        public void PicksTheHelpFileOfTheUserInterfaceCulture(string culture, string language)
        {
            // The UI culture is per thread, so it is saved and restored in finally to keep it from
            // leaking into later tests on the same thread.
            CultureInfo previous = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            try
            {
                CHelp help = new CHelp();
                string file = (string)Ui.Call(help, "GetFullHelpFileName");
                // Showing help with no owner is expected to return without throwing.
                help.ShowHelpFile(null, HelpIDs.HELP_EDIT_TAB);

                // The culture picks a three-letter prefix of the help file name; Italian, with no
                // prefix of its own, falls back to the bare DesktopWFEHelp.chm.
                Assert.Equal(Path.Combine(Application.StartupPath, "Help", language + "DesktopWFEHelp.chm"), file);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = previous;
            }
        }
    }
}
