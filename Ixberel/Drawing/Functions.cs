using System;
using System.Diagnostics;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Ixberel.Drawing
{
    /// <summary>
    /// class for preview of images
    /// </summary>
    public static class Functions
    {
        //***********************************************************
        // <Preview>
        // Method
        // Generate a preview of one image by locating the image at the center of 
        // the target image. If image is null, then only draw the background color
        // of the target image.
        //***********************************************************
        public static Image Preview(Image imageOriginal, Size sizeDesired)
        {
            return Preview(imageOriginal, sizeDesired, Color.Transparent);
        }
        public static Image Preview(Image imageOriginal, Size sizeDesired, Color colorBackground)
        {
            Rectangle draw_rect = new Rectangle();
            return Preview(imageOriginal, sizeDesired, colorBackground, ref draw_rect);
        }

        /// <summary>
        /// Scales the image to fit inside sizeDesired with its aspect ratio kept, centred on a
        /// background fill. rectangleLocation receives the drawn area and is unchanged when there
        /// is no image.
        /// </summary>
        public static Image Preview(Image imageOriginal, Size sizeDesired, Color colorBackground, ref Rectangle rectangleLocation)
        {
            // The size is clamped to at least 1x1 so the Bitmap can always be created.
            if (sizeDesired.Width < 1)
            {
                sizeDesired.Width = 1;
            }
            if (sizeDesired.Height < 1)
            {
                sizeDesired.Height = 1;
            }
            //****************************
            // generate the image
            //****************************
            Image imagePreview = null;
            try
            {
                imagePreview = new Bitmap(sizeDesired.Width, sizeDesired.Height);
                Graphics graphics = Graphics.FromImage(imagePreview);

                Brush brushBackground = new SolidBrush(colorBackground);
                graphics.FillRectangle(brushBackground, 0, 0, imagePreview.Width, imagePreview.Height);
                if (imageOriginal != null)
                {
                    // The larger shrink ratio wins so both sides fit; for example, 400x100 into
                    // 200x200 gives scale 2, drawn at 200x50 with y = 75.
                    float scale = (float)imageOriginal.Width / (float)imagePreview.Width;
                    if (((float)imageOriginal.Height / (float)imagePreview.Height) > scale)
                    {
                        scale = (float)imageOriginal.Height / (float)imagePreview.Height;
                    }
                    rectangleLocation.X = (int)((imagePreview.Width - imageOriginal.Width / scale) / 2.0f);
                    rectangleLocation.Y = (int)((imagePreview.Height - imageOriginal.Height / scale) / 2.0f);
                    rectangleLocation.Width = (int)(imageOriginal.Width / scale);
                    rectangleLocation.Height = (int)(imageOriginal.Height / scale);
                    graphics.DrawImage(imageOriginal, rectangleLocation);
                    // The Graphics object is disposed only when an image was drawn.
                    graphics.Dispose();
                }
            }
            catch (Exception e)
            {
                // On failure it logs the error and returns whatever bitmap exists, or null if the
                // Bitmap could not be created.
                Trace.WriteLine("PreviewImage.FromImage() " + e.Message);
            }

            return imagePreview;
        }

        /// <summary>
        /// Copies the part of the image that lies under rectangle into a new image of the
        /// rectangle's size; the part of the rectangle outside the image stays transparent.
        /// </summary>
        public static Image Clip(Image image, Rectangle rectangle)
        {
            Bitmap clipped = new Bitmap(Math.Max(rectangle.Width, 1), Math.Max(rectangle.Height, 1));
            using (Graphics graphics = Graphics.FromImage(clipped))
            {
                graphics.DrawImage(image, new Rectangle(0, 0, rectangle.Width, rectangle.Height), rectangle, GraphicsUnit.Pixel);
            }
            return clipped;
        }

        /// <summary>
        /// Copies the pixels of the image under the mask placed at location (rounded to whole
        /// pixels) into a new image of the mask's size. Only pixels where the mask is not
        /// transparent are taken; the others, and those outside the image, stay transparent.
        /// </summary>
        public static Image Clip(Image image, PointF location, Bitmap mask)
        {
            Bitmap source = image as Bitmap ?? new Bitmap(image);
            Point offset = Point.Round(location);
            Bitmap clipped = new Bitmap(mask.Width, mask.Height);
            for (int y = 0; y < mask.Height; y++)
            {
                for (int x = 0; x < mask.Width; x++)
                {
                    int sx = offset.X + x;
                    int sy = offset.Y + y;
                    if (mask.GetPixel(x, y).A > 0 && sx >= 0 && sy >= 0 && sx < source.Width && sy < source.Height)
                    {
                        clipped.SetPixel(x, y, source.GetPixel(sx, sy));
                    }
                }
            }
            return clipped;
        }

        /// <summary>
        /// Returns a new image of the background's size with the foreground drawn over the
        /// background at its top left corner.
        /// </summary>
        public static Image Merge(Image imageForeground, Image imageBackground)
        {
            Bitmap merged = new Bitmap(imageBackground.Width, imageBackground.Height);
            using (Graphics graphics = Graphics.FromImage(merged))
            {
                graphics.DrawImage(imageBackground, new Rectangle(Point.Empty, imageBackground.Size));
                graphics.DrawImage(imageForeground, new Rectangle(Point.Empty, imageForeground.Size));
            }
            return merged;
        }

        /// <summary>
        /// Returns a new image of the first image's size with imageInsert drawn over it at
        /// location (unscaled, in pixels).
        /// </summary>
        public static Image Merge(Image image, Image imageInsert, Point location)
        {
            Bitmap merged = new Bitmap(image.Width, image.Height);
            using (Graphics graphics = Graphics.FromImage(merged))
            {
                graphics.DrawImage(image, new Rectangle(Point.Empty, image.Size));
                graphics.DrawImage(imageInsert, new Rectangle(location, imageInsert.Size));
            }
            return merged;
        }

        /// <summary>
        /// Gray statistic of the image pixels under the non-transparent pixels of the mask placed
        /// at location. Each gray value ((R+G+B)/3) is taken relative to the two reference
        /// values, in percent: (gray - grayValueNullPercent) * 100 / (grayValue100Percent -
        /// grayValueNullPercent). statistic receives { mean, standard deviation, minimum,
        /// maximum, median } in that percent scale; it is left unchanged when no pixel of the
        /// image lies under the mask or the reference values are equal. debug traces the result.
        /// </summary>
        public static void AverageColorWithStatistic(Image image, Point location, Bitmap mask, int grayValueNullPercent, int grayValue100Percent, bool debug, ref float[] statistic)
        {
            if (image == null || mask == null || grayValue100Percent == grayValueNullPercent)
            {
                return;
            }
            Bitmap source = image as Bitmap ?? new Bitmap(image);
            System.Collections.Generic.List<float> values = new System.Collections.Generic.List<float>();
            for (int y = 0; y < mask.Height; y++)
            {
                for (int x = 0; x < mask.Width; x++)
                {
                    int sx = location.X + x;
                    int sy = location.Y + y;
                    if (mask.GetPixel(x, y).A > 0 && sx >= 0 && sy >= 0 && sx < source.Width && sy < source.Height)
                    {
                        Color color = source.GetPixel(sx, sy);
                        float gray = (color.R + color.G + color.B) / 3f;
                        values.Add((gray - grayValueNullPercent) * 100f / (grayValue100Percent - grayValueNullPercent));
                    }
                }
            }
            if (values.Count == 0)
            {
                return;
            }
            values.Sort();
            double sum = 0;
            foreach (float value in values)
            {
                sum += value;
            }
            double mean = sum / values.Count;
            double squares = 0;
            foreach (float value in values)
            {
                squares += (value - mean) * (value - mean);
            }
            float median = (values.Count % 2 == 1) ? values[values.Count / 2] : (values[values.Count / 2 - 1] + values[values.Count / 2]) / 2f;
            statistic = new float[] { (float)mean, (float)Math.Sqrt(squares / values.Count), values[0], values[values.Count - 1], median };
            if (debug)
            {
                Trace.WriteLine(string.Format("AverageColorWithStatistic: {0} pixels, mean {1:F1}, sd {2:F1}, min {3:F1}, max {4:F1}, median {5:F1}",
                    values.Count, statistic[0], statistic[1], statistic[2], statistic[3], statistic[4]));
            }
        }
    }
}
