/*
 * Applies the same ink settings to every InkCanvas registered through AddCanvas: cursor
 * visibility, pen color and size, stroke erasing, and clearing all strokes. Each method loops over
 * the list as it stands, so a canvas added later keeps its own settings until the next call.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;

namespace ScreenLib
{
    public class DrawingManager
    {
        private List<InkCanvas> _inkCanvas = new List<InkCanvas>();

        public DrawingManager()
        {
        }

        public void AddCanvas(InkCanvas canvas)
        {
            _inkCanvas.Add(canvas);
        }

        public void HideCursor()
        {
            foreach (InkCanvas c in _inkCanvas)
            {
                c.UseCustomCursor = true;
                // InkCanvas uses this Cursor only while UseCustomCursor is true, so the flag is
                // set first.
                c.Cursor = Cursors.None;
            }
        }

        public void ShowCursor()
        {
            foreach (InkCanvas c in _inkCanvas)
            {
                // Cursor stays None but is ignored, and the canvas shows its own editing cursor
                // again.
                c.UseCustomCursor = false;
            }
        }

        public void SetPenAttributes(Color color, int size)
        {
            foreach (InkCanvas c in _inkCanvas)
            {
                c.EditingMode = InkCanvasEditingMode.Ink;
                c.DefaultDrawingAttributes = new DrawingAttributes
                {
                    Color = color,
                    Height = size,
                    Width = size,
                    IgnorePressure = false,
                    FitToCurve = true
                };
            }
        }

        public void SetEraserOn()
        {
            foreach (InkCanvas c in _inkCanvas)
            {
                // Touching a stroke removes the whole stroke; SetPenAttributes switches back to
                // Ink.
                c.EditingMode = InkCanvasEditingMode.EraseByStroke;
            }
        }

        internal void EraseAll()
        {
            foreach (InkCanvas c in _inkCanvas)
            {
                c.Strokes.Clear();
            }
        }
    }
}
