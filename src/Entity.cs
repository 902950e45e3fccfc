/*
 * Named tree node whose observable SubEntities list holds its children, letting nested Entity
 * objects form a hierarchy of any depth.
 */
using System.Collections.ObjectModel;

namespace SelectedItem_PathToRoot
{
    public class Entity
    {
        public Entity(string name)
        {
            this.Name = name;
            // Starts empty so callers can add children right after construction.
            this.SubEntities = new ObservableCollection<Entity>();
        }
        
        private string name;
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private ObservableCollection<Entity> subEntities;
        public ObservableCollection<Entity> SubEntities
        {
            get { return this.subEntities; }
            set { this.subEntities = value; }
        }
    }
}
