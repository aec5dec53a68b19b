// Stand-in for the obfuscator runtime that the built product carried (string decryptor and start-up call).
// The hidden strings are not decoded: every id gives the stable placeholder "#<id>".
namespace vJiGl01UUJfXfNWas3
{
    public static class DyyVDbaRvM1YfIq9il
    {
        public static string KX0HrYNeb(int id) => "#" + id;

        // The same ids, reached through the look-alike names that some files alias to this class.
        public static string Get(int id) => KX0HrYNeb(id);
        public static string GetText(int id) => KX0HrYNeb(id);
        public static string GetString(int id) => KX0HrYNeb(id);
        public static string Old_OToCXc8I0Ax1KBwaEsS(int id) => KX0HrYNeb(id);
        public static string LI(string id) => "#" + id;
        public static string Get(string id) => "#" + id;
        public static readonly Ids Language = new Ids();

        public sealed class Ids
        {
            public string this[int id] => KX0HrYNeb(id);
        }
    }
}

namespace cH8IXcwQY4Peh2qpAn
{
    public static class xrUtBVoaXtCT6B0w6a
    {
        public static void jJ3ZUugzlbB5O() { }
    }
}

// The same placeholder for strings hidden in named fields: Base64.Decode(Base64.KCcWaww) gives "#KCcWaww".
public static class Base64
{
    public const string KX0HrYNeb = "KX0HrYNeb", KCcWaww = "KCcWaww", k1QHxg = "k1QHxg";

    public static string Decode(string field) => "#" + field;
}
