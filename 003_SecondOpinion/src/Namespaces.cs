// Namespaces the callers import that hold no type of their own (the types are in SecondOpinion);
// an internal marker class makes each one exist in the assembly for other projects' usings.
namespace SecondOpinion.DataModel { class NamespaceAnchor { } }
namespace SecondOpinion.DataModel.Entities { class NamespaceAnchor { } }
namespace SecondOpinion.DataModel.Model { class NamespaceAnchor { } }
namespace SecondOpinion.Dal { class NamespaceAnchor { } }
namespace SecondOpinion.Bus { class NamespaceAnchor { } }
namespace SecondOpinion.Utilities { class NamespaceAnchor { } }
namespace SecondOpinion.Helpers { class NamespaceAnchor { } }
namespace MiteRen.DataModel { class NamespaceAnchor { } }
namespace MiteRen.DataModel.Entities { class NamespaceAnchor { } }
namespace MiteRen.DataModel.Context { class NamespaceAnchor { } }
namespace MiteRen.DataModel.Common { class NamespaceAnchor { } }
namespace MiteRen.Dal { class NamespaceAnchor { } }
namespace MiteRen.Bus { class NamespaceAnchor { } }
