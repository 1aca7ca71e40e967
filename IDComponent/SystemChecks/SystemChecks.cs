namespace IDComponent.SystemChecks
{
    // The service's files import this namespace without using a type of it; this keeps the namespace present.
    internal static class SystemChecks
    {
    }
}
