namespace ETModel
{
    public static class ResponseUtil
    {
        public static DData Success()
        {
            return new DData("err", ErrType.Success);
        }

        public static ETTask<DData> SuccessTask()
        {
            return ETTask.FromResult(Success(), false);
        }

        /// <summary>A failed reply carrying the message key of the error.</summary>
        public static DData CommonError(string error)
        {
            return new DData("err", ErrType.Common, "errDesc", error);
        }
    }
}
