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
                float pp = Convert.ToSingle(OldImage.Height) / Convert.ToSingle(OldImage.Width);
                w = Width;
                h = Convert.ToInt32(Width * pp);
                newmg = OldImage.GetThumbnailImage(w, h, new Image.GetThumbnailImageAbort(ThumbnailCallback), IntPtr.Zero);
            }
            else
            {
                w = OldImage.Width;
                h = OldImage.Height;
                newmg = OldImage;
            }
            int fontsize = w > 120 ? 14 : 10;
            Bitmap bt = new Bitmap(newmg);
            Graphics g = Graphics.FromImage(bt);
            g.DrawString(Sign, new Font("Courier New", fontsize), new SolidBrush(Color.Red), 0, h - 20);
            try
            {
                bt.Save(PathToSave, System.Drawing.Imaging.
                   ImageFormat.Jpeg);
            }
            catch
            {
                throw new System.Exception("上传图片失败！");
            }
        }
        private bool ThumbnailCallback()
        {
            return false;
        }
    }
}
