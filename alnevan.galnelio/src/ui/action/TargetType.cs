/*
 * Lists the kinds of action target, numbered implicitly from Default at 0 up to System at 37.
 */
namespace alnevan.galnelio.ui.action
{
    public enum TargetType
    {
        /// <summary>
        /// The numbers follow declaration order, so inserting a member shifts every later one, and
        /// any number stored elsewhere would then name a different member.
        /// </summary>
        Default,
        Debug,
        All,
        Internal,
        Application,
        Session,
        Host,
        Shell,
        Domain,
        Partition,
        App,
        AppGroup,
        AppList,
        View,
        Control,
        Container,
        Validation,
        DataSource,
        DataView,
        Workflow,
        Account,
        Diagnostics,
        Platform,
        PlatformCommand,
        Menu,
        MenuItem,
        Panel,
        AlertableTask,
        Message,
        SignIn,
        NotificationMonitor,
        Reference,
        Entity,
        EntityAttribute,
        Automation,
        Row,
        Workspace,
        System
    }
}
