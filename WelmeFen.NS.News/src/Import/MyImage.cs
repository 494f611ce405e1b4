/*
 * Shrinks an image to a given width, stamps red text near its bottom-left corner and saves the
 * result as JPEG; the drawing objects and any thumbnail it makes are disposed afterwards.
 */
using System;
using System.Drawing;

namespace WelmeFen.NS.News.Import
{
    /// <summary>
    /// 处理图片的类
    /// </summary>
    public class MyImage
    {
        public void ToThumbnailImageAndSave(Image OldImage, int Width, String Sign, String PathToSave)
        {

            int w, h;
            Image newmg;
            if (Width < OldImage.Width)
            {
                // Height keeps the aspect ratio: an 800x600 image at Width 200 gives ratio 0.75
                // and height 150.
                float ratio = Convert.ToSingle(OldImage.Height) / Convert.ToSingle(OldImage.Width);
                w = Width;
                h = Convert.ToInt32(Width * ratio);
                // GetThumbnailImage needs an abort callback; the one below always returns false.
                newmg = OldImage.GetThumbnailImage(w, h, new Image.GetThumbnailImageAbort(ThumbnailCallback), IntPtr.Zero);
            }
            else
            {
                w = OldImage.Width;
                h = OldImage.Height;
                // Images no wider than Width keep their full size and are drawn on a copy.
                newmg = OldImage;
            }
            int fontsize = w > 120 ? 14 : 10;
            Bitmap bt = new Bitmap(newmg);
            Graphics g = Graphics.FromImage(bt);
            Font font = new Font("Courier New", fontsize);
            SolidBrush brush = new SolidBrush(Color.Red);
            // The text starts 20 pixels above the bottom edge, at the left.
            g.DrawString(Sign, font, brush, 0, h - 20);
            try
            {
                bt.Save(PathToSave, System.Drawing.Imaging.
                   ImageFormat.Jpeg);
            }
            catch (Exception e)
            {
                throw new System.Exception("上传图片失败！", e);
            }
            finally
            {
                font.Dispose();
                brush.Dispose();
                g.Dispose();
                bt.Dispose();
                // A thumbnail made here is disposed, but the caller's image is not.
                if (newmg != OldImage)
                    newmg.Dispose();
            }
        }
        private bool ThumbnailCallback()
        {
            return false;
        }
    }
}
