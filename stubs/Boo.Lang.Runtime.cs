// Stand-in for the Boo runtime's namespace: src/ only names it in `using` lines (Boo.Lang is not served here).
namespace Boo.Lang.Runtime {}
