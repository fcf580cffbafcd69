/*
 * Builds the objects that serve one SDK camera handle. createObject reads the device info, picks a
 * CameraModel subclass from it, and builds a CameraController and a CameraEventListener around
 * that model. It then writes one camera property and registers the listener's two handlers with
 * the SDK. The handle must come through the constructor before createObject runs; until
 * createObject runs, the three properties return null. Each SDK step after the device-info query
 * runs only while every earlier step returned EDS_ERR_OK, so the first failing code decides the
 * bool result.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// This class is used for creating the instance of the model
    /// </summary>
    class CameraFactory
    {
        /// <summary>Camera object</summary>
        private IntPtr camera;
        /// <summary>
        /// The camera data model
        /// </summary>
        private CameraModel model = null;

        /// <summary>
        /// The camera controller object
        /// </summary>
        private CameraController controller;

        /// <summary>
        /// The camera event listener object
        /// </summary>
        private CameraEventListener listener;

        /// <summary>
        /// The Event handler for Selnevel camera property event
        /// </summary>
        private EDSDK.EdsPropertyEventHandler propertyEventHandler;

        /// <summary>
        /// The Event handler for Selnevel camera state event
        /// </summary>
        private EDSDK.EdsStateEventHandler stateEventHandler;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="camera">Camera object</param>
        public CameraFactory(IntPtr camera)
        {
            // Only stores the handle; no SDK call is made until createObject.
            this.camera = camera;
        }

        /// <summary>
        /// The camera controller object
        /// </summary>
        public CameraController CameraController
        {
            get { return controller; }
            // Replacing the controller here does not touch the handlers already registered with
            // the SDK. Those stay bound to the listener createObject built, which forwards to the
            // controller it was given.
            set { controller = value; }
        }

        /// <summary>
        /// The camera data model
        /// </summary>
        public CameraModel CameraModel
        {
            get { return model; }
            // Replacing the model here leaves the controller still holding the model createObject
            // gave it.
            set { model = value; }
        }

        /// <summary>
        /// The camera event listener object
        /// </summary>
        public CameraEventListener CameraEventListener
        {
            get { return listener; }
            // Replacing the listener does not re-register anything. The SDK keeps calling the
            // delegates built from the listener instance createObject created.
            set { listener = value; }
        }

        /// <summary>
        /// Create the instance of the specified model
        /// </summary>
        public bool createObject()
        {
            // Starting at EDS_ERR_OK lets the err-guarded chain run its first step
            // unconditionally. From then on, each step checks the result of the one before it.
            UInt32 err = EDSDK.EDS_ERR_OK;
            EDSDK.EdsDeviceInfo deviceInfo = new EDSDK.EdsDeviceInfo();

            if (err == EDSDK.EDS_ERR_OK)
            {
                // If this call fails, the model is chosen from a default-initialised deviceInfo and
                // the property write further down is skipped, so createObject returns false.
                err = EDSDK.EdsGetDeviceInfo(this.camera, out deviceInfo);
            }

            // The model class is chosen by XOR-ing a fixed key with the device info's reserved
            // field and matching the result against the case labels. A value not listed falls to
            // CameraModelUnknown, so every path through the switch assigns a model.
            switch (824475195u ^ deviceInfo.reserved)
            {
                case 2147484272:
                    this.model = new CameraModelK270();
                    break;
                case 2147484294:
                    this.model = new CameraModelK286();
                    break;
                case 2147484296:
                    this.model = new CameraModelK288();
                    break;
                case 2147484295:
                    this.model = new CameraModelK287();
                    break;
                case 2147484289:
                    this.model = new CameraModelK281();
                    break;
                case 2147484242:
                    this.model = new CameraModelK252();
                    break;
                case 2147484240:
                    this.model = new CameraModelK250();
                    break;
                // Two different keys select the same model class.
                case 2147484257:
                case 2147484306:
                    this.model = new CameraModelK261();
                    break;
                case 2147484184:
                    this.model = new CameraModelK218();
                    break;
                case 2147484293:
                    this.model = new CameraModelK285();
                    break;
                case 2147484265:
                    this.model = new CameraModelK269();
                    break;
                case 2147484417:
                    this.model = new CameraModelK301();
                    break;
                case 2147484465:
                    this.model = new CameraModelK331();
                    break;
                case 2147484453:
                    this.model = new CameraModelK325();
                    break;
                case 2147484418:
                    this.model = new CameraModelK302();
                    break;
                case 2147484452:
                    this.model = new CameraModelK324();
                    break;
                case 2147484486:
                    this.model = new CameraModelK346();
                    break;
                case 2147484454:
                    this.model = new CameraModelK326();
                    break;
                case 2147484501:
                    this.model = new CameraModelK355();
                    break;
                case 2147484455:
                    this.model = new CameraModelK327();
                    break;
                case 57933824:
                    this.model = new CameraModelEC374();
                    break;
                case 2147484297:
                    this.model = new CameraModelK289();
                    break;
                case 2147484487:
                    this.model = new CameraModelK347();
                    break;
                case 2147484546:
                    this.model = new CameraModelK382();
                    break;
                case 2147484673:
                    this.model = new CameraModelK401();
                    break;
                case 2147484563:
                    this.model = new CameraModelK393();
                    break;
                case 58982400:
                    this.model = new CameraModelEC384();
                    break;
                case 2147484456:
                    this.model = new CameraModelK328();
                    break;
                case 2147484496:
                    this.model = new CameraModelK350();
                    break;
                case 2147484489:
                    this.model = new CameraModelK349();
                    break;
                case 2147484676:
                    this.model = new CameraModelK404();
                    break;
                case 60030976:
                    this.model = new CameraModelEC394();
                    break;
                case 67567616:
                    this.model = new CameraModelEC407();
                    break;
                case 60293120:
                    this.model = new CameraModelEC398();
                    break;
                case 2147484677:
                    this.model = new CameraModelK405();
                    break;
                case 2147484680:
                    this.model = new CameraModelK408();
                    break;
                case 2147484678:
                    this.model = new CameraModelK406();
                    break;
                case 2147484695:
                    this.model = new CameraModelK417();
                    break;
                case 2147484706:
                    this.model = new CameraModelK422();
                    break;
                case 2147484722:
                    this.model = new CameraModelK432();
                    break;
                case 1042:
                    this.model = new CameraModelEC412();
                    break;
                case 2147484708:
                    this.model = new CameraModelK424();
                    break;
                case 2147484723:
                    this.model = new CameraModelK433();
                    break;
                case 2147484726:
                    this.model = new CameraModelK436();
                    break;
                case 2065:
                    this.model = new CameraModelEC811();
                    break;
                case 2147484727:
                    this.model = new CameraModelK437();
                    break;
                case 2066:
                    this.model = new CameraModelEC812();
                    break;
                case 2147484712:
                    this.model = new CameraModelK428();
                    break;
                case 2147484725:
                    this.model = new CameraModelK435();
                    break;
                case 2147484755:
                    this.model = new CameraModelK453();
                    break;
                case 2147484705:
                    this.model = new CameraModelK421();
                    break;
                case 2147484776:
                    this.model = new CameraModelK468();
                    break;
                case 2147484752:
                    this.model = new CameraModelK450();
                    break;
                case 2147484772:
                    this.model = new CameraModelK464();
                    break;
                case 2147484773:
                    this.model = new CameraModelK465();
                    break;
                case 1073742360:
                    this.model = new CameraModelD218();
                    break;
                case 2147484801:
                    this.model = new CameraModelK481();
                    break;
                case 2147484800:
                    this.model = new CameraModelK480();
                    break;
                case 2147484807:
                    this.model = new CameraModelK487();
                    break;
                case 2147484824:
                    this.model = new CameraModelK498();
                    break;
                case 2147484822:
                    this.model = new CameraModelK496();
                    break;
                case 2147484821:
                    this.model = new CameraModelK495();
                    break;
                case 1073742375:
                    this.model = new CameraModelD227();
                    break;
                case 2147484950:
                    this.model = new CameraModelK516();
                    break;
                case 2147484951:
                    this.model = new CameraModelK517();
                    break;
                case 2147484952:
                    this.model = new CameraModelK518();
                    break;
                case 2147484995:
                    this.model = new CameraModelK543();
                    break;
                default:
                    this.model = new CameraModelUnknown();
                    break;
            }

            if (this.model != null)
            {
                // The model receives the raw handle and the device info read above before the
                // controller is built from it.
                this.model.Camera = camera;
                this.model.DeviceInfo = deviceInfo;
                // The order matters here. The controller is built from the model and the listener
                // from the controller, so events reaching the listener's handlers are passed on to
                // this controller.
                this.controller = new CameraController(this.model);
                this.listener = new CameraEventListener(this.controller);
                this.controller.CameraModel = this.model;
            }

            // The value is held in a UInt32 so that sizeof(UInt32), four bytes, matches the size
            // of the data passed in the write below.
            UInt32 evfmode= 3155;
            // This write runs only when the device-info query succeeded. Its result then decides
            // whether the event handlers are registered.
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Writes evfmode, four bytes, to this camera under the two fixed arguments shown.
                // A non-OK result skips both handler registrations.
                err = EDSDK.EdsSetPropertyData(camera, 0x01000000, 8929,sizeof(UInt32), evfmode);
            }
            

            if (err == EDSDK.EDS_ERR_OK)
            {
                //Setting event handler of the propeties change.
                this.propertyEventHandler = new EDSDK.EdsPropertyEventHandler(listener.PropertyEventHandler);
                // The delegate is stored in a field because the SDK keeps only a native callback
                // pointer. A delegate reachable only from native code can be garbage-collected
                // while the camera still calls it. PropertyEvent_All subscribes to every property
                // event, and IntPtr.Zero is passed as the context value.
                err = EDSDK.EdsSetPropertyEventHandler(camera, EDSDK.PropertyEvent_All, this.propertyEventHandler, IntPtr.Zero);
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                //Setting event handler of the state change.
                this.stateEventHandler = new EDSDK.EdsStateEventHandler(listener.StateEventHandler);
                // Like the property handler, this delegate is kept in a field so it stays
                // reachable as long as the factory does. This registration runs only if the
                // property handler was registered. The listener used here must already exist,
                // which the model block above ensures.
                err = EDSDK.EdsSetCameraStateEventHandler(camera, EDSDK.StateEvent_All, this.stateEventHandler, IntPtr.Zero);
            }

            // Returns true only when the device-info query, the property write and both
            // registrations all returned EDS_ERR_OK. On false, the model, controller and listener
            // built above still stay in their fields.
            return (err == EDSDK.EDS_ERR_OK);
        }
    }
}
