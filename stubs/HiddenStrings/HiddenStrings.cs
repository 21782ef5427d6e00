// Stand-in for the product's hidden-string table: the product's own texts are not
// recovered here, so every number reads as empty text. It decodes nothing.
namespace MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL
{
    public static class OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE
    {
        public static string DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(int id)
        {
            return string.Empty;
        }

        public static string DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(string id)
        {
            return string.Empty;
        }
    }
}
