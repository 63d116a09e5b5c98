namespace AdvancedInspector
{
    public interface IDataChanged
    {
        event GenericEventHandler OnDataChanged;
        void DataChanged();
    }
}
