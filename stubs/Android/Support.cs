// Stand-in for the speech engine (Android.Speech.Tts), the AppCompat support library
// (ActionBarActivity, Toolbar) and Play services ads (InterstitialAd, AdRequest). Speech and a
// shown ad are printed as one line each; no sound is made and no ad is fetched.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Speech.Tts {
	public enum OperationResult { Error = -1, Success = 0 }

	public enum QueueMode { Flush = 0, Add = 1 }

	// Each utterance is spoken as it is queued, so Flush finds nothing left to drop.
	public class TextToSpeech : Java.Lang.Object {
		bool shutDown;

		public TextToSpeech (Context context, IOnInitListener listener) => listener.OnInit (OperationResult.Success);

		public OperationResult SetSpeechRate (float speechRate) => OperationResult.Success;

		public OperationResult Speak (string text, QueueMode queueMode, IDictionary<string, string> @params)
		{
			if (shutDown)
				return OperationResult.Error;
			Host.Print ("speech: " + text);
			return OperationResult.Success;
		}

		public OperationResult PlaySilence (long durationInMs, QueueMode queueMode, IDictionary<string, string> @params) =>
			Speak ("(silence " + durationInMs + " ms)", queueMode, @params);

		// Releases the engine: it speaks no more.
		public void Shutdown () => shutDown = true;

		public interface IOnInitListener {
			void OnInit (OperationResult status);
		}
	}
}

namespace Android.Support.V7.Widget {
	public class Toolbar : ViewGroup {
		public Toolbar (Context context) : base (context) {}
	}
}

namespace Android.Support.V7.App {
	public class ActionBarActivity : Activity {
		public void SetSupportActionBar (Android.Support.V7.Widget.Toolbar toolbar) {}
	}
}

namespace Android.Gms.Ads {
	public class AdRequest : Java.Lang.Object {
		public class Builder : Java.Lang.Object {
			public Builder AddTestDevice (string deviceId) => this;
			public AdRequest Build () => new AdRequest ();
		}
	}

	// Loads at once and stays loaded.
	public class InterstitialAd : Java.Lang.Object {
		public InterstitialAd (Context context) {}
		public string AdUnitId { get; set; }
		public bool IsLoaded { get; private set; }
		public void LoadAd (AdRequest request) => IsLoaded = true;
		public void Show () => Host.Print ("ad: interstitial shown");
	}
}
