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
    }
}
