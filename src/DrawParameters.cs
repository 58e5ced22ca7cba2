/*
 * Holds the current drawing settings (color, fill flag, line width) and makes GDI pens and brushes
 * from them; only a change of color raises an event, so listeners learn of new colors without
 * polling.
 */
namespace Paint
{
using System;
using System.Drawing;

public class DrawParameters {
    public class ColorChangedEventArgs : EventArgs {
        private Color m_color;
        public ColorChangedEventArgs( Color c ) {
            m_color = c;
        }
        public Color Color {
            get {
                return m_color;
            }
        }
    }
    private Color m_color = Color.Black;
    public event EventHandler<ColorChangedEventArgs> ColorChanged;
    public Color Color {
        get {
            return m_color;
        }
        set {
            // Assigning the same color again raises no ColorChanged event.
            if ( m_color != value ) {
                m_color = value;
                if ( ColorChanged != null ) {
                    ColorChanged( this, new ColorChangedEventArgs( m_color ) );
                }
            }
        }
    }

    private bool m_filled;
    public bool Filled {
        get {
            return m_filled;
        }
        set {
            m_filled = value;
        }
    }

    private decimal m_lineWidth = 5.0m;
    public decimal LineWidth {
        get {
            return m_lineWidth;
        }
        set {
            m_lineWidth = value;
        }
    }

    /// <summary>
    /// Each call builds a new pen from the current color and width, so the caller must dispose it.
    /// </summary>
    public Pen CreatePen() {
        return new Pen( m_color, (float)m_lineWidth );
    }

    public Brush CreateBrush() {
        return new SolidBrush( m_color );
    }
}
}
