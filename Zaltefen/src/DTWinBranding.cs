/*
 * Wraps a native _DTBranding struct as four managed strings, copied once in the constructor
 * through Module1.SQStringToString. After that, edits to the managed fields and changes to the
 * native struct don't affect each other.
 */
namespace Zaltefen
{
    unsafe public class DTWinBranding
    {
        public string BannerData;
        public string BrandName;
        public string Color;
        public string LogoData;
        private _DTBranding* nativeBranding;

        public DTWinBranding(_DTBranding* branding)
        {
            nativeBranding = branding;
            BannerData = Module1.SQStringToString((int)branding->_bannerData);
            BrandName = Module1.SQStringToString((int)branding->_brandName);
            Color = Module1.SQStringToString((int)branding->_color);
            LogoData = Module1.SQStringToString((int)branding->_logoData);
        }

        public DTWinBranding()
        {

        }

        /// <summary>
        /// Gives BrandName and then Color, each after one space: "Foo" and "blue" yield " Foo
        /// blue". A null field adds nothing but its space.
        /// </summary>
        public override string ToString()
        {
            string aString = "";
            aString += " " + BrandName;
            aString += " " + Color;
            return aString;
        }
    }
}
