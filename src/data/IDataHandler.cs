/*
 * IDataKeeper covers saving and resetting; IDataHandler adds typed access to a T that must have a
 * public parameterless constructor, and to its KeepDataHandler.
 */
namespace data
{
    public interface IDataKeeper 
    {
        /// <summary>
        /// 保存数据
        /// </summary>
        void SaveData();

        /// <summary>
        /// 设置所有数据至初始版本
        /// </summary>
        void SetToDefaultData();
    }

    public interface IDataHandler<T>: IDataKeeper where T:new() 
    {
        KeepDataHandler<T> DataHandler { get; }
        T Data { get; }
    }
}
