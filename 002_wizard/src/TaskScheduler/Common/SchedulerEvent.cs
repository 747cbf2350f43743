/*
 * Bundles a task event kind with a title, a details text and an icon number into one value.
 */
namespace TaskScheduler.Common
{
    public struct SchedulerEvent
    {
        public TaskEvent eventId;
        public string title;
        public string details;
        public int iconId;

        public SchedulerEvent(TaskEvent _id, string _title, string _details, int _iconId)
        {
            eventId = _id;
            title = _title;
            details = _details;
            iconId = _iconId;
        }
    }
}
