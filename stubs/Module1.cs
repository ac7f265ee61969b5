// Stand-in for Module1, the program's own store of hidden constants, whose data is not in the
// tree. It decodes nothing: every call returns default(T), so the layout, sleeps, access rights,
// addresses and the signature separator and radix that come through it are all zero.
internal static class Module1
{
    internal static T x<T>(int id) => default;

    internal static T y<T>(int id) => default;

    internal static T z<T>(int id) => default;

    internal static T aa<T>(int id) => default;

    internal static T ab<T>(int id) => default;
}
