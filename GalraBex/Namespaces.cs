// Namespaces of the larger program that some files import while using nothing from them.
namespace Log { }
namespace Log.Common { }
namespace SBCLogic { }
