using System.Collections.Generic;

namespace SmartSpace
{
    /// <summary>
    /// A service result that carries a list of items.
    /// </summary>
    public class ListResult<T> : ServiceResult
    {
        public ListResult() { }

        public ListResult(bool succeed, string message, List<T> data)
            : base(succeed, message)
        {
            Data = data;
        }

        public List<T> Data { get; set; }
    }
}
