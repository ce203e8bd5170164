namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Represents the result of an operation.
    /// </summary>
    public interface Result
    {
        Status getStatus();
    }

    /// <summary>
    /// A callback for asynchronous API calls.
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {
        /// <summary>
        /// Provides the Result to the future holder.
        /// </summary>
        /// <param name="arg_Result_1"> The result of the API call. </param>
        void onResult(R arg_Result_1);
    }
}
