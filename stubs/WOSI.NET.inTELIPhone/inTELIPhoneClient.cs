// Stand-in for the inTELIPhone SIP softphone SDK (a telephony device, not available here): no network
// SIP and no audio; registration and calls change state and raise the SDK's events, a moment later,
// on the thread that created the client.
using System;
using System.Collections.Generic;
using System.Threading;

namespace WOSI.NET.inTELIPhone
{
    public enum NATTraversalType { None, STUN }

    public enum AudioCodecType { PCMU, PCMA, GSM }

    public class SIPProfile
    {
        public string DisplayName { get; set; }
        public string Username { get; set; }
        public string AuthUsername { get; set; }
        public string AuthPassword { get; set; }
        public string DomainRealm { get; set; }
        public string SIPProxyServer { get; set; }
        public string SIPRegistrarServer { get; set; }
    }

    public class SIPProfileEventArgs : EventArgs
    {
        public SIPProfileEventArgs(SIPProfile profile) { SIPProfile = profile; }
        public SIPProfile SIPProfile { get; private set; }
    }

    public class CallStateEventArgs : EventArgs
    {
        public CallStateEventArgs(int lineNumber) { LineNumber = lineNumber; }
        public int LineNumber { get; private set; }
    }

    public class CallFailedEventArgs : CallStateEventArgs
    {
        public CallFailedEventArgs(int lineNumber, int reasonCode, string reasonDescription) : base(lineNumber)
        {
            ReasonCode = reasonCode;
            ReasonDescription = reasonDescription;
        }
        public int ReasonCode { get; private set; }
        public string ReasonDescription { get; private set; }
    }

    public class IncomingCallEventArgs : CallStateEventArgs
    {
        public IncomingCallEventArgs(int lineNumber, string remoteDisplayName) : base(lineNumber)
        {
            RemoteDisplayName = remoteDisplayName;
        }
        public string RemoteDisplayName { get; private set; }
    }

    public delegate void SIPProfileEventHandler(object sender, SIPProfileEventArgs e);
    public delegate void CallStateEventHandler(object sender, CallStateEventArgs e);
    public delegate void CallFailedEventHandler(object sender, CallFailedEventArgs e);
    public delegate void IncomingCallEventHandler(object sender, IncomingCallEventArgs e);

    /// <summary>Enabled codecs, highest priority first.</summary>
    public class AudioCodecs
    {
        private readonly List<AudioCodecType> _enabled = new List<AudioCodecType>((AudioCodecType[])Enum.GetValues(typeof(AudioCodecType)));

        public void DisableAllCodecs() { _enabled.Clear(); }

        public void SetEnabled(AudioCodecType codec, bool enabled)
        {
            _enabled.Remove(codec);
            if (enabled) _enabled.Add(codec);
        }

        public void SetToHighestPriority(AudioCodecType codec)
        {
            if (_enabled.Remove(codec)) _enabled.Insert(0, codec);
        }
    }

    public class inTELIPhoneClient : IDisposable
    {
        private enum LineState { Free, Trying, Connected }

        private const int Lines = 2;
        private readonly SynchronizationContext _context;
        private readonly LineState[] _lines = new LineState[Lines + 1];
        private readonly int[] _inputVolume = new int[Lines + 1], _outputVolume = new int[Lines + 1];
        private readonly bool[] _muteInput = new bool[Lines + 1], _muteOutput = new bool[Lines + 1];
        private readonly AudioCodecs _codecs = new AudioCodecs();
        private readonly List<KeyValuePair<DateTime, Action>> _pending = new List<KeyValuePair<DateTime, Action>>();
        private Timer _timer;
        private bool _registered, _disposed;

        public event EventHandler AuthorizationError;
        public event CallStateEventHandler CallTrying, CallConnected, CallEnded, TransferFailed, TransferSucceeded;
        public event CallFailedEventHandler CallFailed;
        public event IncomingCallEventHandler IncomingCall, IncomingTransfer;
        public event SIPProfileEventHandler ProfileRegistered, ProfileRegistrationError, ProfileUnregistered;

        public inTELIPhoneClient(NATTraversalType natTraversal, string stunServer)
        {
            _context = SynchronizationContext.Current;
            Profile = new SIPProfile();
            for (int i = 0; i <= Lines; i++)
                _inputVolume[i] = _outputVolume[i] = 128;
        }

        private bool _licensed = false;

        public SIPProfile Profile { get; set; }
        public AudioCodecs AudioCodecs { get { return _codecs; } }
        public int LineCount { get { return Lines; } }

        /// <summary>The SDK's licence registration: there is no licensing authority here, so no key is
        /// accepted and the SDK stays unlicensed.</summary>
        public void Register(string licensee, string key)
        {
        }

        /// <summary>An unlicensed SDK refuses to register a profile.</summary>
        public void RegisterProfile()
        {
            SIPProfile profile = Profile;
            if (!_licensed)
            {
                Raise(delegate { if (ProfileRegistrationError != null) ProfileRegistrationError(this, new SIPProfileEventArgs(profile)); });
                return;
            }
            if (!string.IsNullOrEmpty(profile.AuthUsername) && string.IsNullOrEmpty(profile.AuthPassword))
            {
                Raise(delegate { if (AuthorizationError != null) AuthorizationError(this, EventArgs.Empty); });
                Raise(delegate { if (ProfileRegistrationError != null) ProfileRegistrationError(this, new SIPProfileEventArgs(profile)); });
                return;
            }
            bool ok = !string.IsNullOrEmpty(profile.Username)
                && !(string.IsNullOrEmpty(profile.SIPRegistrarServer) && string.IsNullOrEmpty(profile.DomainRealm));
            _registered = ok;
            Raise(delegate
            {
                SIPProfileEventHandler handler = ok ? ProfileRegistered : ProfileRegistrationError;
                if (handler != null) handler(this, new SIPProfileEventArgs(profile));
            });
        }

        public void UnregisterProfile()
        {
            if (!_registered)
                return;
            _registered = false;
            for (int line = 1; line <= Lines; line++)
                if (_lines[line] != LineState.Free)
                    EndCall(line);
            SIPProfile profile = Profile;
            Raise(delegate { if (ProfileUnregistered != null) ProfileUnregistered(this, new SIPProfileEventArgs(profile)); });
        }

        public bool LineInUse(int line)
        {
            return _lines[line] != LineState.Free;
        }

        /// <summary>Dials: the call is tried, then connects, unless it is hung up first.</summary>
        public void Call(int line, string number)
        {
            if (!_registered || string.IsNullOrEmpty(number) || _lines[line] != LineState.Free)
            {
                string reason = !_registered ? "Not registered" : string.IsNullOrEmpty(number) ? "Not Found" : "Busy Here";
                int code = !_registered ? 401 : string.IsNullOrEmpty(number) ? 404 : 486;
                Raise(delegate { if (CallFailed != null) CallFailed(this, new CallFailedEventArgs(line, code, reason)); });
                return;
            }
            _lines[line] = LineState.Trying;
            Raise(delegate { if (CallTrying != null) CallTrying(this, new CallStateEventArgs(line)); });
            Raise(delegate
            {
                if (_lines[line] != LineState.Trying) return;
                _lines[line] = LineState.Connected;
                if (CallConnected != null) CallConnected(this, new CallStateEventArgs(line));
            }, 1000);
        }

        public void EndCall(int line)
        {
            if (_lines[line] == LineState.Free)
                return;
            _lines[line] = LineState.Free;
            Raise(delegate { if (CallEnded != null) CallEnded(this, new CallStateEventArgs(line)); });
        }

        // Nothing calls in without a network, so there is no incoming call or transfer to take up.
        public void AnswerCall(int line) { }
        public void DeclineCall(int line) { }
        public void AcceptIncomingTransfer(int line) { }
        public void DeclineIncomingTransfer(int line) { }

        /// <summary>No audio path here: the tone goes nowhere.</summary>
        public void SendSIPOutofBandDTMF(int line, string digit)
        {
        }

        public string[] GetAudioInputDevices() { return new[] { "Default input device" }; }
        public string[] GetAudioOutputDevices() { return new[] { "Default output device" }; }
        public void SetAudioInputDeviceID(int line, int deviceId) { }
        public void SetAudioOutputDeviceID(int line, int deviceId) { }

        public int GetSoundVolume(int line) { return _inputVolume[line]; }
        public void SetSoundVolume(int line, short volume) { _inputVolume[line] = volume; }
        public int GetOutputVolume(int line) { return _outputVolume[line]; }
        public void SetOutputVolume(int line, short volume) { _outputVolume[line] = volume; }
        public bool GetMuteInput(int line) { return _muteInput[line]; }
        public void SetMuteInput(int line, bool mute) { _muteInput[line] = mute; }
        public bool GetMuteOutput(int line) { return _muteOutput[line]; }
        public void SetMuteOutput(int line, bool mute) { _muteOutput[line] = mute; }

        public void Dispose()
        {
            _disposed = true;
            if (_timer != null) _timer.Dispose();
        }

        /// <summary>Raises an event a moment later, as the SDK's own thread would, in the order the events
        /// arose, handed to the creating thread's context when it has one.</summary>
        private void Raise(Action raise, int delay = 100)
        {
            lock (_pending)
            {
                DateTime due = DateTime.UtcNow.AddMilliseconds(delay);
                int at = _pending.Count;
                while (at > 0 && _pending[at - 1].Key > due) at--;
                _pending.Insert(at, new KeyValuePair<DateTime, Action>(due, raise));
                if (_timer == null) _timer = new Timer(delegate { Fire(); });
                _timer.Change(Math.Max(0, (int)(_pending[0].Key - DateTime.UtcNow).TotalMilliseconds), Timeout.Infinite);
            }
        }

        private void Fire()
        {
            List<Action> due = new List<Action>();
            lock (_pending)
            {
                while (_pending.Count > 0 && _pending[0].Key <= DateTime.UtcNow)
                {
                    due.Add(_pending[0].Value);
                    _pending.RemoveAt(0);
                }
                if (_pending.Count > 0)
                    _timer.Change(Math.Max(1, (int)(_pending[0].Key - DateTime.UtcNow).TotalMilliseconds), Timeout.Infinite);
            }
            foreach (Action raise in due)
            {
                Action a = raise;
                if (_disposed) return;
                if (_context != null)
                    _context.Post(delegate { if (!_disposed) a(); }, null);
                else
                    a();
            }
        }
    }
}
