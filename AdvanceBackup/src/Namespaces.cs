// The scheduler delegates nested in AdvanceBackup.AdvancedBackup, which the sub-screens name without their class,
// and the namespace their "using AdvancedBackup;" lines import (it holds no type).
global using LaunchScheduleHandler = AdvanceBackup.AdvancedBackup.LaunchScheduleHandler;
global using RefreshScheduleHandler = AdvanceBackup.AdvancedBackup.RefreshScheduleHandler;

namespace AdvancedBackup { }
