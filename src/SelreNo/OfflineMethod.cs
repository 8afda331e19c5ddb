namespace SelreNo
{
	// Network command response (execution results of command)
	internal class OfflineMethod {
		private string mMethodName; // command name that sent, from server
		private int mRetCode; // command execution results, from server
		private string mArgs;
		private JSONObject mResponseData; // response data, from server
		
		public OfflineMethod(string name, int retcode, string args, JSONObject data)
		{
			mMethodName = name;
			mRetCode = retcode;
			mArgs = args;
			mResponseData = data;
		}

		public OfflineMethod(string name, JSONObject data)
		{
			mMethodName = name;
			// Zero is used here as the default return code when the server gives none.
			mRetCode = 0;
			mArgs = null;
			mResponseData = data;
		}

		public string MethodName {
			get { return mMethodName; }
		}

		public int RetCode {
			get { return mRetCode; }
		}

		public string Args {
			get { return mArgs; }
		}

		public JSONObject ResponseData {
			get { return mResponseData; }
		}
	}
}
