// A shared value of type T, fetched through GetInstance() (phy_gao_098_LeftBall.cs).
// Nothing in the code sets it, so it holds default(T).
namespace RobustFsm.Interface
{
    public class SingleKong<T>
    {
        private static SingleKong<T> instance;
        private T value;

        public static SingleKong<T> GetInstance()
        {
            if (instance == null)
            {
                instance = new SingleKong<T>();
            }
            return instance;
        }

        public T getValue()
        {
            return value;
        }
    }
}
