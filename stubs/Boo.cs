// Stand-in for Boo's runtime, which NuGet does not serve: src/play_Match.cs and src/quit.cs only
// name these namespaces in using lines, so they are declared here empty.
namespace Boo { }
namespace Boo.Lang { }
namespace Boo.Lang.Runtime { }
