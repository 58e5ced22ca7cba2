/*
 * Stores a color as hue, saturation and luminance, each scaled to 0-255 instead of degrees and
 * fractions, and converts to and from RGB with the usual HSL formulas after rescaling to degrees
 * and 0-1. Conversions truncate, so a round trip can drift by a unit; e.g. pure red (255, 0, 0)
 * gives hue 360 degrees, so H 255, S 255, and L 0.5 * 255 = 127.
 */
namespace Paint
{
using System.Drawing;

public struct HslColor {
    public const ushort MAXH = 255;
    public const ushort MAXS = 255;
    public const ushort MAXL = 255;

    private ushort m_h;
    private ushort m_s;
    private ushort m_l;

    public HslColor( ushort h, ushort s, ushort l ) {
        m_h = h;
        m_s = s;
        m_l = l;
    }

    public HslColor( Color c ) {
        this = HslColor.FromRgb( c );
    }

    public ushort H { get { return m_h; } set { m_h = value; } }
    public ushort S { get { return m_s; } set { m_s = value; } }
    public ushort L { get { return m_l; } set { m_l = value; } }

    public Color ToRgb() {
        return ToRgb( this );
    }

    public static Color ToRgb( HslColor c ) {
        float h = c.H * 360 / (float)MAXH;
        float l = c.L / (float)MAXL;
        float s = c.S / (float)MAXS;
        byte r, g, b;
        // Zero saturation is grey, so the luminance is used directly for all three channels.
        if(s==0){
            return Color.FromArgb(c.L, c.L, c.L);
        }
        float rm1, rm2;
        if ( l <= 0.5f ) {
            rm2 = l + l * s;
        } else {
            rm2 = l + s - l * s;
        }
        // rm1 and rm2 are the low and high channel levels; each channel samples them at the hue
        // shifted by +120, 0 or -120 degrees.
        rm1 = 2.0f * l - rm2;
        r = _ToRgb( rm1, rm2, h + 120.0f );
        g = _ToRgb( rm1, rm2, h );
        b = _ToRgb( rm1, rm2, h - 120.0f );
        return Color.FromArgb( r, g, b );
    }

    /// <summary>
    /// Wraps the hue once into 0-360, then ramps up over 0-60, holds rm2 to 180, ramps down to 240
    /// and stays at rm1 beyond; the result is truncated to a byte.
    /// </summary>
    private static byte _ToRgb( float rm1, float rm2, float rh ) {
        if ( rh > 360.0f ) {
            rh -= 360.0f;
        } else if ( rh < 0.0f ) {
            rh += 360.0f;
        }

        if ( rh < 60.0f ) {
            rm1 = rm1 + ( rm2 - rm1 ) * rh / 60.0f;
        } else if ( rh < 180.0f ) {
            rm1 = rm2;
        } else if ( rh < 240.0f ) {
            rm1 = rm1 + ( rm2 - rm1 ) * ( 240.0f - rh ) / 60.0f;
        }
        return (byte)( rm1 * 255 );
    }

    public static HslColor FromRgb( Color c ) {
        ushort min = c.R;
        ushort max = c.R;
        if ( min > c.G ) {
            min = c.G;
        }
        if ( max < c.G ) {
            max = c.G;
        }
        if ( min > c.B ) {
            min = c.B;
        }
        if ( max < c.B ) {
            max = c.B;
        }

        float delta = max - min;
        float sum = max + min;
        // calculate the luminance
        float l = sum / ( MAXL * 2.0f );

        float s = 0f;
        float h = 0f;
        if ( max != min ) {
            // calculate the saturation
            if ( l <= 0.5f ) {
                s = delta / sum;
            } else {
                s = delta / ( MAXS * 2.0f - sum );
            }

            // calculate the hue
            float rdelta = ( max - c.R ) / delta;
            float gdelta = ( max - c.G ) / delta;
            float bdelta = ( max - c.B ) / delta;

            // When two channels tie for the maximum the later check wins, e.g. yellow (255, 255,
            // 0) first gets 420 from the red branch, then the green branch sets 60 * (2 + 0 - 1) =
            // 60 degrees.
            if ( c.R == max )
                h = 60.0f * ( 6.0f + bdelta - gdelta );
            if ( c.G == max )
                h = 60.0f * ( 2.0f + rdelta - bdelta );
            if ( c.B == max )
                h = 60.0f * ( 4.0f + gdelta - rdelta );

            if ( h > 360.0f )
                h = h - 360.0f;
        }

        return new HslColor( (ushort)( h * MAXH / 360.0f ), (ushort)( s * MAXS ), (ushort)( l * MAXL ) );
    }
}
}
