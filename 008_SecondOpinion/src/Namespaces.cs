// A namespace the callers import that holds no type of its own; an internal marker class makes it
// exist in the assembly for other projects' usings.
namespace ExifMetadata { class NamespaceAnchor { } }
