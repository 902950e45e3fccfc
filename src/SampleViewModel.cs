/*
 * Builds a fixed two-root sample hierarchy of Entity nodes; the view model is itself the
 * ObservableCollection of root nodes, filled once by its constructor, so binding to it exposes the
 * roots while each node's SubEntities supplies the next level down.
 */
using System.Collections.ObjectModel;

namespace SelectedItem_PathToRoot
{
    public class SampleViewModel : ObservableCollection<Entity>
    {
        public SampleViewModel()
        {
            this.InitializeDataSource();
        }

        /// <summary>
        /// Names encode position: "1.2.3" is the third child of "1.2", which is the second child of
        /// root "1".
        /// </summary>
        private void InitializeDataSource()
        {
            Entity node1 = new Entity("1");
            // Root 1 gets three children with three leaves each, and root 2 below gets two
            // children with two leaves each, giving 20 nodes in total.
            this.Add(node1);

            Entity node1_1 = new Entity("1.1");
            node1_1.SubEntities.Add(new Entity("1.1.1"));
            node1_1.SubEntities.Add(new Entity("1.1.2"));
            node1_1.SubEntities.Add(new Entity("1.1.3"));
            node1.SubEntities.Add(node1_1);

            Entity node1_2 = new Entity("1.2");
            node1_2.SubEntities.Add(new Entity("1.2.1"));
            node1_2.SubEntities.Add(new Entity("1.2.2"));
            node1_2.SubEntities.Add(new Entity("1.2.3"));
            node1.SubEntities.Add(node1_2);

            Entity node1_3 = new Entity("1.3");
            node1_3.SubEntities.Add(new Entity("1.3.1"));
            node1_3.SubEntities.Add(new Entity("1.3.2"));
            node1_3.SubEntities.Add(new Entity("1.3.3"));
            node1.SubEntities.Add(node1_3);

            Entity node2 = new Entity("2");
            this.Add(node2);

            Entity node2_1 = new Entity("2.1");
            node2_1.SubEntities.Add(new Entity("2.1.1"));
            node2_1.SubEntities.Add(new Entity("2.1.2"));
            node2.SubEntities.Add(node2_1);

            Entity node2_2 = new Entity("2.2");
            node2_2.SubEntities.Add(new Entity("2.2.1"));
            node2_2.SubEntities.Add(new Entity("2.2.2"));
            node2.SubEntities.Add(node2_2);
        }
    }
}
