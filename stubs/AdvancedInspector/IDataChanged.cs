// Stand-in for the Advanced Inspector asset's IDataChanged: an object that tells the editor its data changed.
namespace AdvancedInspector
{
    public interface IDataChanged
    {
        event GenericEventHandler OnDataChanged;
        void DataChanged();
    }
}
