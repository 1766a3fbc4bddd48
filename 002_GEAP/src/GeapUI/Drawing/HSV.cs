/*
 * Holds a colour as hue, saturation and value and converts it to a Color. The only way to create
 * one is FromWaveLength, which maps a wavelength to RGB and then to HSV through FromColor. ToColor
 * clamps saturation and value to 0–1 and wraps the hue into 0–360, so properties set out of range
 * still give a valid colour. Alpha is always 255.
 */
using System;
using System.Drawing;

namespace GeapUI.Drawing
{
    /// <summary>
    /// A colour as hue (degrees, 0–360), saturation and value (0–1).
    /// </summary>
    public class HSV
    {
        private HSV(float hue, float saturation, float value)
        {
            Hue = hue;
            Saturation = saturation;
            Value = value;
        }

        public float Hue { get; set; }

        public float Saturation { get; set; }

        public float Value { get; set; }

        /// <summary>
        /// The colour of visible light of <paramref name="waveLength"/> nanometres (380–780; outside, the nearest
        /// end), dimmed towards the ends of the spectrum as the eye sees it.
        /// </summary>
        public static HSV FromWaveLength(int waveLength)
        {
            // Clamps the wavelength to the visible range, so 300 becomes 380 and 900 becomes 780.
            double w = Math.Max(380, Math.Min(780, waveLength));
            double r, g, b;
            // Each band ramps one channel linearly between full and zero. For example, at 460 the
            // band 440–490 gives g = (460 − 440) / 50 = 0.4, with r = 0 and b = 1.
            if (w < 440) { r = (440 - w) / (440 - 380); g = 0; b = 1; }
            else if (w < 490) { r = 0; g = (w - 440) / (490 - 440); b = 1; }
            else if (w < 510) { r = 0; g = 1; b = (510 - w) / (510 - 490); }
            else if (w < 580) { r = (w - 510) / (580 - 510); g = 1; b = 0; }
            else if (w < 645) { r = 1; g = (645 - w) / (645 - 580); b = 0; }
            else { r = 1; g = 0; b = 0; }

            // Brightness falls linearly from 1 at 420 down to 0.3 at 380, and from 1 at 700 down
            // to 0.3 at 780. For example, 400 gives 0.3 + 0.7 · 20 / 40 = 0.65.
            double intensity = w < 420 ? 0.3 + 0.7 * (w - 380) / (420 - 380)
                             : w > 700 ? 0.3 + 0.7 * (780 - w) / (780 - 700)
                             : 1;

            // Every factor is between 0 and 1, so each channel stays within 0–255.
            return FromColor(Color.FromArgb((int)Math.Round(255 * r * intensity),
                                            (int)Math.Round(255 * g * intensity),
                                            (int)Math.Round(255 * b * intensity)));
        }

        private static HSV FromColor(Color color)
        {
            // The value is the largest channel scaled to 0–1.
            float max = Math.Max(color.R, Math.Max(color.G, color.B)) / 255f;
            float min = Math.Min(color.R, Math.Min(color.G, color.B)) / 255f;
            // Saturation is (max − min) / max, set to 0 for black to avoid a division by zero.
            // Color.GetHue returns 0 for greys.
            return new HSV(color.GetHue(), max == 0 ? 0 : (max - min) / max, max);
        }

        public Color ToColor()
        {
            float value = Math.Max(0, Math.Min(1, Value));
            float saturation = Math.Max(0, Math.Min(1, Saturation));
            // Applying the modulo twice also wraps negative hues: −30 becomes 330, which divided
            // by 60 gives 5.5.
            float hue = ((Hue % 360) + 360) % 360 / 60;
            // The sector is 0–5 and f is the fraction of the way through it. p, q and t are the
            // channel levels that fall or rise across the sector.
            int sector = (int)Math.Floor(hue) % 6;
            float f = hue - (float)Math.Floor(hue);
            float p = value * (1 - saturation);
            float q = value * (1 - f * saturation);
            float t = value * (1 - (1 - f) * saturation);

            float r, g, b;
            // For example, hue 330 with saturation 1 and value 1 gives sector 5 and f = 0.5, so p
            // = 0 and q = 0.5. That produces r = 1, g = 0, b = 0.5, which becomes (255, 0, 128).
            switch (sector)
            {
                case 0: r = value; g = t; b = p; break;
                case 1: r = q; g = value; b = p; break;
                case 2: r = p; g = value; b = t; break;
                case 3: r = p; g = q; b = value; break;
                case 4: r = t; g = p; b = value; break;
                default: r = value; g = p; b = q; break;
            }

            return Color.FromArgb((int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255));
        }
    }
}
