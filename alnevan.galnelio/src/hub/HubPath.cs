/*
 * Parses and builds backslash-separated hub paths of the form hubDef\step\task\task..., storing
 * the hub definition, step, tasks and original path string as properties. A path is made either by
 * parsing a string or from its parts. The setters are private, so a HubPath changes after
 * construction only through loaded properties. ToString, PathWithoutTasks, PreviousPath and
 * CreateForStep rebuild strings or new paths from the stored parts.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class HubPath : Propertied
    {
        private static class Names
        {
            public const string HubPath = "HubPath";

            public const string Path = "Path";

            public const string HubDef = "HubDef";

            public const string Step = "Step";

            public const string Tasks = "Tasks";
        }

        public string Path()
        {
            return Properties.String("Path");
        }

        private HubPath Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        public string HubDef()
        {
            return Properties.String("HubDef");
        }

        private HubPath HubDef(string hubDef)
        {
            Properties.String("HubDef", hubDef);
            return this;
        }

        public string Step()
        {
            return Properties.String("Step");
        }

        private HubPath Step(string step)
        {
            Properties.String("Step", step);
            return this;
        }

        /// <summary>
        /// Tasks are stored as one backslash-joined string and split on read, so a task name
        /// containing a backslash comes back as two tasks. Returns null, not an empty array, when
        /// there are no tasks.
        /// </summary>
        public string[] Tasks()
        {
            var tasks = Properties.String("Tasks");
            if (!string.IsNullOrEmpty(tasks))
            {
                return tasks.Split('\\');
            }
            return null;
        }

        private HubPath Tasks(string[] tasks)
        {
            // Null and empty task arrays are both stored as null, so Tasks() reads either one back
            // as null.
            Properties.String("Tasks", tasks == null || tasks.Length == 0 ? null : string.Join(@"\", tasks));
            return this;
        }

        public HubPath(string path)
            : base("HubPath")
        {
            parse(path);
        }

        public HubPath(string hubDef, string step, params string[] tasks)
            : base("HubPath")
        {
            // The chained setters run before ToString() is evaluated as the argument, so Path is
            // built from the values just stored. For example, ("H", "S", "A") gives "H\S\A".
            HubDef(hubDef).Step(step).Tasks(tasks).Path(ToString());
        }

        public HubPath(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// For example, "H\S\A\B" gives hub definition H, step S and tasks A and B, while "H" gives
        /// step "" and no tasks. The input is stored as Path unchanged, so Path() can differ from
        /// ToString(), which returns "H\" for "H".
        /// </summary>
        private void parse(string path)
        {
            string[] items = path.Split('\\');
            string hubDef = items[0];
            string step = "";
            string[] tasks = null;
            if (items.Length > 1)
            {
                step = items[1];
            }
            if (items.Length > 2)
            {
                tasks = new string[items.Length - 2];
                System.Array.Copy(items, 2, tasks, 0, tasks.Length);
            }
            else
            {
                tasks = null;
            }
            HubDef(hubDef).Step(step).Tasks(tasks).Path(path);
        }

        public override string ToString()
        {
            string[] tasks = Tasks();
            return toString(HubDef(), Step(), tasks);
        }

        private string toString(string hubDef, string step, string[] tasks)
        {
            return tasks == null || tasks.Length == 0
                ? string.Format("{0}\\{1}", hubDef, step)
                : string.Format("{0}\\{1}\\{2}", hubDef, step, string.Join(@"\", tasks));
        }

        public string PathWithoutTasks()
        {
            return toString(HubDef(), Step(), null);
        }

        /// <summary>
        /// Drops the last task: "H\S\A\B" gives "H\S\A", and "H\S\A" gives "H\S". Returns null when
        /// there is no task to drop.
        /// </summary>
        public string PreviousPath()
        {
            string[] tasks = Tasks();
            if (tasks == null || tasks.Length == 0)
            {
                return null;
            }
            string[] prevTasks = new string[tasks.Length - 1];
            System.Array.Copy(tasks, 0, prevTasks, 0, tasks.Length - 1);
            return toString(HubDef(), Step(), prevTasks);
        }
        /// <summary>
        /// Keeps the hub definition, swaps in the given step and discards all tasks.
        /// </summary>
        public HubPath CreateForStep(string step)
        {
            return new HubPath(toString(HubDef(), step, null));
        }
    }
}
