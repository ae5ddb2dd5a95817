using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace TelreTia.Common.Payments.FingerprintDevices.CrossMatch
{
    /// <summary>
    /// Verifier callback delegate type for OnConnect and OnDisconnect callback
    /// </summary>
    public delegate void CallbackConnect(IntPtr nullFunction);

    /// <summary>
    /// Verifier callback delegate type for OnLiveImageReady callback
    /// </summary>
    public delegate void LiveImageReadyCallback(IntPtr nullFunction);

    /// <summary>
    /// Verifier callback delegate type for OnAutoCaptureComplete callback
    /// </summary>
    public delegate void AutoCaptureCallback(bool timeout);

    /// <summary>
    /// Verifier callback delegate type for OnFingerDetect callback
    /// </summary>
    public delegate void FingerDetectionCallback(FingerState fingerStatus);

    /// <summary>
    ///  Delagate wrapper object that lets API user register for thread-safe verifier callbacks
    /// </summary>
    public class VerifierCallback
    {
        public delegate void ConnectedEventHandler(object sender, ConnectedEventArgs e);
        public delegate void ImageReadyEventHandler(object sender, ImageReadyEventArgs e);
        public delegate void AutoCaptureCompleteEventHandler(object sender, AutoCaptureCompleteEventArgs e);
        public delegate void FingerDetectionEventHandler(object sender, FingerDetectionEventArgs e);

        /// <summary>
        /// Registers for thread-safe connect event
        /// </summary>
        public event ConnectedEventHandler Connected;

        /// <summary>
        /// Registers for thread-safe disconnect event
        /// </summary>
        public event ConnectedEventHandler Disconnected;

        /// <summary>
        /// Registers for thread-safe image ready event
        /// </summary>
        public event ImageReadyEventHandler ImageReady;

        /// <summary>
        /// Registers for thread-safe capture end event
        /// </summary>
        public event AutoCaptureCompleteEventHandler AutoCaptureComplete;

        /// <summary>
        /// Registers for thread-safe finger detected event
        /// </summary>
        public event FingerDetectionEventHandler FingerDetection;

        /// <summary>
        /// These delegates are kept in fields so they stay alive while the driver holds them.
        /// </summary>
        private CallbackConnect mConnectCallback;
        private CallbackConnect mDisconnectCallback;
        private LiveImageReadyCallback mLiveImageReadyCallback;
        private AutoCaptureCallback mAutoCaptureCallback;
        private FingerDetectionCallback mFingerDetectionCallback;

        /// <summary>
        /// Get the thread context
        /// </summary>
        private SynchronizationContext _Context;
        private Control ParentControl;

        /// <summary>
        /// Callback initialize function
        /// </summary>
        public void Initialize()
        {
             // Get the thread context
            _Context = SynchronizationContext.Current;
            // Without a UI context, the default context runs posts on the thread pool, so handlers
            // are not on the UI thread.
            if (_Context == null)
                _Context = new SynchronizationContext();

            // Register delegate type for verifier callback functions
            mConnectCallback = ConnectEvent;
            mDisconnectCallback = DisconnectEvent;
            mLiveImageReadyCallback = ImageReadyEvent;
            mAutoCaptureCallback = AutoCaptureCompleteEvent;
            mFingerDetectionCallback = FingerDetectEvent;
        }
        #region Callback wrapper object properties
        /// <summary>
        /// Property for CallbackConnect to be registered with Verifier driver
        /// </summary>
        public CallbackConnect GetCallbackConnect
        {
            get
            {
                return mConnectCallback;
            }
        }

        /// <summary>
        /// Property for CallbackDisconnect wot be registered with Verifier driver
        /// </summary>
        public CallbackConnect GetCallbackDisconnect
        {
            get
            {
                return mDisconnectCallback;
            }
        }

        /// <summary>
        /// Property of LiveImageReadyCallback to be registered with verifier driver
        /// </summary>
        public LiveImageReadyCallback GetCallbackImageReady
        {
            get
            {
                return mLiveImageReadyCallback;
            }
        }

        /// <summary>
        /// Property of AutoCaptureCallback to be registered with verifier driver
        /// </summary>
        public AutoCaptureCallback GetCallbackAutoCaptureComplete
        {
            get
            {
                return mAutoCaptureCallback;
            }
        }

        /// <summary>
        /// Property of FingerDetectCallback to be registered with verifier driver
        /// </summary>
        public FingerDetectionCallback GetCallbackFingerDetect
        {
            get
            {
                return mFingerDetectionCallback;
            }
        }
        #endregion

        #region Callback functions and events
        private void ConnectEvent(IntPtr nullFunction)
        {
            // Post is asynchronous, so the driver thread does not wait for UI handlers.
            _Context.Post((state) =>
            {
               #region Event handling
		        if(Connected != null)
		        {
	                System.DateTime CallBackTime = System.DateTime.Now;
		            Debug.WriteLine("ConnectEvent at "+ CallBackTime.TimeOfDay.ToString());
			        Connected(this, new ConnectedEventArgs());
		        }
		        #endregion
            }, null);
        }

        private void DisconnectEvent(IntPtr nullFunction)
        {
            _Context.Post((state) =>
            {
                #region Event handling
		        if(Disconnected != null)
		        {
	                System.DateTime CallBackTime = System.DateTime.Now;
		            Debug.WriteLine("DisconnectEvent at "+ CallBackTime.TimeOfDay.ToString());
			        Disconnected(this, new ConnectedEventArgs());
		        }
		        #endregion
            }, null);
        }

        private void ImageReadyEvent(IntPtr nullFunction)
        {
            _Context.Post((state) =>
            {
                #region Event handling
		        if(ImageReady != null)
			        ImageReady(this, new ImageReadyEventArgs());
		        #endregion
            }, null);             
        }

        private void AutoCaptureCompleteEvent(bool timeout)
        {
            // Send blocks the driver thread until the handlers finish.
            _Context.Send((state) =>
            {
                            #region Event handling
		        if(AutoCaptureComplete != null)
		        {
	                System.DateTime CallBackTime = System.DateTime.Now;
		            Debug.WriteLine("AutoCaptureCompleteEvent at "+ CallBackTime.TimeOfDay.ToString());
			        AutoCaptureComplete(this, new AutoCaptureCompleteEventArgs(timeout));
		        }
		        #endregion
            }, null);
        }

        private void FingerDetectEvent(FingerState fingerState)
        {
            _Context.Send((state) =>
            {
                #region Event handling
                if (FingerDetection != null)
                    FingerDetection(this, new FingerDetectionEventArgs(fingerState));
                #endregion
            }, null);
        }
        #endregion
    }

    /// <summary>
    /// Event arg for connect callbacks
    /// Reserved for future expansions
    /// </summary>
    public class ConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor for ConnectedEventArgs
        /// </summary>
        public ConnectedEventArgs()
        {
        }
    }

    /// <summary>
    /// Event arg for image ready event
    /// Reserved for expansion
    /// </summary>
    public class ImageReadyEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor for ImageReadyEventArgs
        /// </summary>
        public ImageReadyEventArgs()
        {
        }
    }

    /// <summary>
    /// Event args containing information of the Auto Capture Complete event
    /// </summary>
    public class AutoCaptureCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// True when auto capture ended by timeout.
        /// </summary>
        private bool mbTimout;

        /// <summary>
        /// Constructor for AutoCaptureCompleteEventArgs
        /// </summary>
        /// <param name="timeout">Auto Capture time out status</param>
        public AutoCaptureCompleteEventArgs(bool timeout)
        {
            mbTimout = timeout;
        }

        /// <summary>
        /// Time out status
        /// </summary>
        public bool IsTimeout
        {
            get
            {
                return mbTimout;
            }
        }

    }

    /// <summary>
    /// Event args containing information of finger detector event
    /// </summary>
    public class FingerDetectionEventArgs : EventArgs
    {
        private FingerState mFingerState;

        /// <summary>
        /// Constructor for FingerDetectionEventArgs
        /// </summary>
        /// <param name="fingerState">Finger Detection status</param>
        public FingerDetectionEventArgs(FingerState fingerState)
        {
            mFingerState = fingerState;
        }

        /// <summary>
        /// Finger detect status of the U Area
        /// </summary>
        public FingerState FingerStatus
        {
            get
            {
                return mFingerState;
            }
        }
    }
}
