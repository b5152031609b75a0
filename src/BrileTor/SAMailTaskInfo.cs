/*
 * Value type carrying a single integer task id in its taskID field.
 */
namespace BrileTor
{
    public struct SAMailTaskInfo
    {
        public int taskID;
    }
}
