// Stand-in for the image library iResLib, which no package registry here serves:
// each image the program names is a blank, transparent placeholder of the usual icon size.
using System.Drawing;

namespace iResLib.Properties
{
    public static class Resources
    {
        static Bitmap Blank(int size)
        {
            return new Bitmap(size, size);
        }

        public static Bitmap refresh_16 { get { return Blank(16); } }
        public static Bitmap delete { get { return Blank(16); } }
        public static Bitmap Tutup_16 { get { return Blank(16); } }
        public static Bitmap checkbox_yes { get { return Blank(16); } }
        public static Bitmap checkbox_no { get { return Blank(16); } }
        public static Bitmap check_16 { get { return Blank(16); } }
        public static Bitmap transfer_item_balik { get { return Blank(16); } }
        public static Bitmap edit_16 { get { return Blank(16); } }
        public static Bitmap SORT_DESC3 { get { return Blank(16); } }
        public static Bitmap SORT_ASC3 { get { return Blank(16); } }
        public static Bitmap magnifier { get { return Blank(16); } }
        public static Bitmap coin_16 { get { return Blank(16); } }
        public static Bitmap add { get { return Blank(16); } }
        public static Bitmap save { get { return Blank(16); } }
        public static Bitmap transfer_item_kecabang { get { return Blank(16); } }
        public static Bitmap server_32 { get { return Blank(32); } }
        public static Bitmap transfer_trs_pusat { get { return Blank(16); } }
        public static Bitmap view_16 { get { return Blank(16); } }
    }
}
