/*
 * Declares a result contract that exposes a Status, and a callback that receives one such result
 * of type R.
 */
namespace Com.Google.Android.Gms.Common.Api {
    using global::System;

    public interface Result {
        global::Com.Google.Android.Gms.Common.Api.Status getStatus();
    }

    public interface ResultCallback<R> where R : global::Com.Google.Android.Gms.Common.Api.Result {
        void onResult(R arg_Result_1);
    }
}
