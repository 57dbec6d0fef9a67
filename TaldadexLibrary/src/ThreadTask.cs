/*
 * Packs a work delegate, an optional completion delegate and an integer id into one value type.
 * The fields are set only by the constructors and read through get-only properties, and the
 * shorter constructors fill in defaults by chaining to the full one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TaldadexLibrary
{
    public struct ThreadTask
    {
        ThreadTaskDelegate task;
        TaskFinishedDelegate taskFinished;
        /// <summary>
        /// The shorter constructors store -1 here, but default(ThreadTask), or a fresh array
        /// element, holds 0.
        /// </summary>
        int taskId;

        public ThreadTaskDelegate Task
        {
            get { return task; }
        }

        public TaskFinishedDelegate TaskFinished
        {
            get { return taskFinished; }
        }

        public int TaskId
        {
            get { return taskId; }
        }

        public ThreadTask(ThreadTaskDelegate task, TaskFinishedDelegate taskFinished, int taskId)
        {
            this.task = task;
            this.taskFinished = taskFinished;
            this.taskId = taskId;
        }

        /// <summary>
        /// Chains to the full constructor with an id of -1.
        /// </summary>
        public ThreadTask(ThreadTaskDelegate task, TaskFinishedDelegate taskFinished)
            : this(task, taskFinished, -1)
        {
            
        }

        /// <summary>
        /// Stores null as TaskFinished, so anything that reads that property must handle null.
        /// </summary>
        public ThreadTask(ThreadTaskDelegate task)
            : this(task, null, -1)
        {
            
        }
    }
}
