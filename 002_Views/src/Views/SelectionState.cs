using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FMRTE_Framework.GameObjects;

namespace Views
{
    /// <summary>
    /// Copies the named attributes (property paths such as "TechnicalAttributes.Passing") of one
    /// player onto other players; a path that does not lead to a writable property is skipped.
    /// </summary>
    internal sealed class SelectionState
    {
        private readonly Player source;
        private readonly IEnumerable<Player> targets;
        private readonly IEnumerable<string> paths;

        public SelectionState(Player source, IEnumerable<Player> targets, IEnumerable<string> paths)
        {
            this.source = source;
            this.targets = targets;
            this.paths = paths;
        }

        public void Apply()
        {
            foreach (string path in paths.Distinct())
            {
                if (source.GetObjectProperty(path, out object value) == null)
                {
                    continue;
                }
                var names = path.Split('.').ToList();
                string last = names[names.Count - 1];
                names.RemoveAt(names.Count - 1);
                foreach (Player target in targets)
                {
                    BaseObject.FindProperty(target, names, out object owner);
                    PropertyInfo property = owner?.GetType().GetProperty(last, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (property != null && property.CanWrite)
                    {
                        property.SetValue(owner, value, null);
                    }
                }
            }
        }
    }
}
