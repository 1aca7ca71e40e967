// Namespaces the tray's files import in `using` lines and take no type from: they exist, empty.
namespace BackupTray.VALRARIXAppControl { }
namespace BackupTray.UserControl { }
namespace BackupTray.ControlPanel { }
namespace Analytics { }
namespace IDComponent.Utility.UNMP { }
namespace IDComponent.Utility.Crypto { }
namespace IDComponent.ConfigurationManager { }
namespace IDComponent.FileAction { }
namespace IDComponent.Common { }
