// Namespaces LogViewer.cs imports from which it uses no type: declared here so that its using lines resolve.
namespace IDComponent.AppMessages { }
namespace IDComponent.Configuration { }
namespace IDComponent.GenericConfig { }
namespace IDComponent.RxJob { }
