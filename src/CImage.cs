/*
 * Renders trace controls and forms into new bitmaps. The two trace-control methods have the
 * control paint itself into a bitmap's device context: one at its client size, one at a
 * caller-given size in preview colours. The form method instead copies the form's pixels from the
 * screen, so the form must be visible and uncovered. Each method returns a new image that it does
 * not dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Keysight.Wfe.Common
{
    public class CImage
    {
        /// <param name="oCtrl">Control to capture.</param>
        /// <returns>Captured image.</returns>
        public Image GetImage(AxKeysightTrace.AxTraceCtl oCtrl)
        {
            // The bitmap matches the control's graphics and is sized to its client area; a
            // zero-size client area makes the Bitmap constructor throw.
            Graphics gSource = oCtrl.CreateGraphics();
            Image oNewImage = new Bitmap(oCtrl.ClientRectangle.Width, oCtrl.ClientRectangle.Height, gSource);
            Graphics gDest = Graphics.FromImage(oNewImage);

            IntPtr hdcSrc = gSource.GetHdc();
            IntPtr hdcDest = gDest.GetHdc();
            oCtrl.DrawToDc(hdcDest.ToInt32(), 0, 0, oCtrl.ClientRectangle.Width, oCtrl.ClientRectangle.Height, 1.0);

            // Each GetHdc is paired with ReleaseHdc before Dispose, because GDI+ refuses other
            // calls on a Graphics while its device context is handed out.
            gSource.ReleaseHdc(hdcSrc);
            gDest.ReleaseHdc(hdcDest);
            gSource.Dispose();
            gDest.Dispose();

            return oNewImage;
        }

        public Image GetImageForPreview(AxKeysightTrace.AxTraceCtl oCtrl, int iWidth, int iHeight)
        {
            // The original colours are saved and the trace is drawn blue on a white grid for the
            // preview. Both colours are put back afterwards so the live control keeps its look.
            Color oCol = oCtrl.DrawColor;
            Color oBackCol = oCtrl.GridBackColor;
            oCtrl.DrawColor = Color.Blue;
            oCtrl.GridBackColor = Color.White;

            Graphics oSourceTemp = oCtrl.CreateGraphics();
            Image oNewImageTemp = new Bitmap(iWidth, iHeight, oSourceTemp);
            Graphics oDestTemp = Graphics.FromImage(oNewImageTemp);

            IntPtr oSrcHDC = oSourceTemp.GetHdc();
            IntPtr oDstHdc = oDestTemp.GetHdc();
            oCtrl.DrawToDcEx(oDstHdc.ToInt32(), 0, 0, iWidth, iHeight, 1.0, true);

            oSourceTemp.ReleaseHdc(oSrcHDC);
            oDestTemp.ReleaseHdc(oDstHdc);
            oSourceTemp.Dispose();
            oDestTemp.Dispose();

            oCtrl.DrawColor = oCol;
            oCtrl.GridBackColor = oBackCol;

            return oNewImageTemp;
        }

        public Image GetImage(Form oCtrl)
        {

            try
            {
                // The first open form is made topmost and repainted so no other window covers the
                // area copied from the screen; the finally block clears TopMost after success or
                // failure.
                Application.OpenForms[0].TopMost = true;
                Application.OpenForms[0].Refresh();

                Graphics gSource = oCtrl.CreateGraphics();
                Image oNewImage = new Bitmap(oCtrl.ClientRectangle.Width,
                                                oCtrl.ClientRectangle.Height, gSource);
                Graphics gDest = Graphics.FromImage(oNewImage);
                Point p = oCtrl.Parent.Parent.PointToScreen(oCtrl.ClientRectangle.Location);
                //Code to capture with grid lines in Chart control start
                p = oCtrl.Parent.PointToScreen(p);
                //Code to capture with grid lines in Chart control end
                gDest.CopyFromScreen(p.X, p.Y, 0, 0, new System.Drawing.Size(oCtrl.ClientRectangle.Width, oCtrl.ClientRectangle.Height));
                gSource.Dispose();
                gDest.Dispose();
                return oNewImage;
            }
            catch (Exception)
            {
                // Any failure, such as a null Parent or Parent.Parent, gives the caller null
                // instead of an exception.
                return null;
            }
            finally
            {
                Application.OpenForms[0].TopMost = false;
            }

        }
    }
}
