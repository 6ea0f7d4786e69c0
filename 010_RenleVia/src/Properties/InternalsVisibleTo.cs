using System.Runtime.CompilerServices;

// WebSocketHelper and the pen-sleeve state are internal: the tests reach them.
[assembly: InternalsVisibleTo("Tests")]
