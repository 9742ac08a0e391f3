/*
 * Builds one form with a frequency entry (1 to 30,000,000, step 1, starting at 1000) and a
 * channel-1 chart of a decimated sine, then runs the message loop. Until the form closes, the
 * console gets one line for each value change of the entry and one for each selection change of
 * the chart.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Keysight.Wfe.Common;
using Keysight.Wfe.Common.CustomControls;

namespace WaveformExample
{
    /// <summary>
    /// Opens a window with a frequency entry and a chart of a decimated sine, and prints the
    /// entry's value changes and the chart's selection changes.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms, and any ActiveX control it hosts, needs a single-threaded apartment on
        /// the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            Form form = new Form { Text = "Waveform example", ClientSize = new Size(700, 420) };

            UnitNumericupDown frequency = new UnitNumericupDown { Location = new Point(10, 10), Size = new Size(180, 21) };
            form.Controls.Add(frequency);
            frequency.UnitType = enumUnitType.eFrequecyUnitType;
            frequency.MinimumValue = 1;
            frequency.MaximumValue = 30000000;
            frequency.MaximumResolution = 0;
            frequency.Increment = 1;
            frequency.Value = 1000;
            // The cast assumes every argument of this event is a NumericUpDownEventArgs; an
            // argument of any other type throws InvalidCastException inside the handler.
            frequency.ValueChanged += (sender, e) =>
                Console.WriteLine("Value " + frequency.Value + " Hz, " + ((NumericUpDownEventArgs)e).ChangeReason);

            float[] sine = new float[10000];
            for (int i = 0; i < sine.Length; i++)
                sine[i] = (float)Math.Sin(2 * Math.PI * 5 * i / sine.Length);
            DecimatedDataRequest request = new DecimatedDataRequest { beginIdx = 0, endIdx = sine.Length };
            // request is passed by ref, so whatever this call writes into it is what PopulateChart
            // receives below.
            DecimatedData.GetDecimatedData(new ReadOnlyCollection<float>(sine), ref request);

            TraceCtrl trace = new TraceCtrl(enumChannelID.eChannel1) { Location = new Point(10, 45), Size = new Size(680, 365) };
            form.Controls.Add(trace);
            trace.PopulateChart(ref request);
            trace.TraceSelectionChangedEvent += (sender, e) =>
                Console.WriteLine("Selection " + e.StartIndex + " to " + e.EndIndex);

            Application.Run(form);
        }
    }
}
