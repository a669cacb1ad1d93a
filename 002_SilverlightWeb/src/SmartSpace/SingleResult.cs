namespace SmartSpace
{
    /// <summary>
    /// A service result that carries one item.
    /// </summary>
    public class SingleResult<T> : ServiceResult
    {
        public SingleResult() { }

        public SingleResult(bool succeed, string message, T data)
            : base(succeed, message)
        {
            Data = data;
        }

        public T Data { get; set; }
    }
}
