namespace SmartSpace
{
    /// <summary>
    /// Whether a service call succeeded, with its message.
    /// </summary>
    public class ServiceResult
    {
        public ServiceResult() { }

        public ServiceResult(bool succeed, string message)
        {
            Succeed = succeed;
            Message = message;
        }

        public bool Succeed { get; set; }

        public string Message { get; set; }
    }
}
