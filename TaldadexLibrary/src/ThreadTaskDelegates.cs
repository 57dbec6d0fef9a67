/*
 * Declares a parameterless task delegate and a completion callback receiving a task id.
 */
namespace TaldadexLibrary
{
    public delegate void ThreadTaskDelegate();
    public delegate void TaskFinishedDelegate(int taskId);
}
