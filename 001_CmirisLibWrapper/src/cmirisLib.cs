using System;
using System.Linq;
using System.Security;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace CmirisLibWrapper
{
	/// <summary>
	/// Static holder for the P/Invoke declarations of the native library. Two conventions are mixed
	/// here. Entries marked PreserveSig = false treat the native return as an HRESULT, so a failure
	/// HRESULT is thrown as an exception and the C# return value is whatever the native side writes
	/// out. Entries with a plain [DllImport(lib)] keep PreserveSig at its default of true, so the
	/// int comes back unchanged, nothing is thrown, and the caller must check it.
	/// </summary>
	public static class cmirisLib
	{
		/// <summary>
		/// Bare file name, so Windows resolves it through the normal DLL search order, starting
		/// with the executable's folder. Every declaration below binds to this one name. Changing
		/// it moves all entry points together.
		/// </summary>
		const string lib = "cmirisLib.dll";

		/**
		*  @brief  It is used to get current version of Cmiris Library.
		*  @return No return value.
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static void cmi_getCMIrisVersion(out int major, out int minor, out int revision);

		/**
		*  @brief  It is used to create a CMIris from single device model.
		*  @param  model [in]       Device model. There are the following models.(DeviceModel)
		*  @return Nonzero on success, exception on error.
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static CMI_HANDLE cmi_createCMIris([MarshalAs(UnmanagedType.I4)]DeviceModel model);

        /**
		*  @brief  It is used to destroy a CMIris that created by cmi_createCMIris().
		*  @param  _handle [in]     Handle of the CMIris that you request to destroy.
		*  @return No return value.
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static void cmi_destroyCMIris(IntPtr _handle);

		/**
		*  @brief   It is used to read an event occurred in CMIris
		*  @detail  You can receive event occurred in CMIris. If there is no events, 
		*           this function waits as blocking method until timeout.
		*           If timeout is specified to -1 then, this function waits as blocking method until a event occurs or call cmi_cancelPendingReadDMEvent.
		*           To receive the all of event occurred in DM, 
		*           You need to call this function continuously.
		*           And Before the other functions are called,
		*           You can receive event occurred during that time by using this function.
		*
		*           The blocking time of cmi_readDMEvent as following 
		*           
		*   +-----------------+-------+---------------+-------+-------------------+-------+
		*   |      API        | Block | Return reason | Block | Return reason     |  ···  |
		*   +-----------------+-------+---------------+-------+-------------------+-------+
		*   | cmi_readDMEvent | Until | Event occurs  | Until | cmi_destroyCMIris |  ···  |
		*   |                 |       |               |       | called            |  ···  |
		*   +-----------------+-------+---------------+-------+-------------------+-------+
		*
		*           Block                   Until the event occurs ( timeout = -1 )
		*           Return reason           Event occurs / cmi_destroyCMIris() called   
		*  @param   handle [in]     Handle of the CMIris
		*  @param   _event [in,out] This is input and output parameter.
		*                           You must valid value to event_id after coupled this after
		*                           you allocated this memory.
		*                           If event occurs, information is set in this event.
		*  @param   timeout [in]    Timeout of block ms. This function is blocked by specifed time.
		*                           (Unit:[ms]. =-1: forever,  =0: non blocking)
		*  @retval  E_SUCCESS Successfully.
		*  @retval  1 Time Out occurred before event ocurred.
		*/
		[DllImport(lib)]
		public extern static int cmi_readDMEvent(CMI_HANDLE handle, [In, Out]CMI_DM_EVENT _event, int timeout);

		/**
		*  @brief   It is used to clear events occurred in CMIris
		*  @detail  Clear events occurred in CMIris.
		*    
		*  @param   handle [in]     Handle of the CMIris
		*  @retval  E_SUCCESS Successfully.
		*/
		[DllImport(lib)]
		public extern static int cmi_clearDMEventQueue(CMI_HANDLE handle);

		/**
		*  @brief   It is used to call cmi_readDMEvent more safely.
		*  @detail  If you call cmi_readDMEvent as nonblocking mode(timeout = 0), you must handle the timing error.
		*           By using this function, you can cancel a pending cmi_readDMEvent safely.
		*           This function should be called by main thread.
		*
		* @param   handle [in]     Handle of the CMIris
		* @return  No return value.
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static void cmi_cancelPendingReadDMEvent(CMI_HANDLE handle);



		/**
		*  @brief   It is used to read an CMIrisLib_event occurred in CMIrisLib
		*  @detail  You can receive CMIrisLib_event occurred in CMIrisLib. If there is no events, 
		*           this function waits as blocking method until timeout.
		*           If timeout is specified to -1 then, this function waits as blocking method until a event occurs or call cmi_cancelPendingReadEvent.
		*           To receive the all of event occurred in CMIrisLib, 
		*           You need to call this function continuously.
		*           And Before the other functions are called,
		*           You can receive event occurred during that time by using this function.
		*
		*           The blocking time of cmi_readEvent as following 
		*           
		*   +---------------+-------+---------------+-------+-------------------+-------+
		*   |      API      | Block | Return reason | Block | Return reason     |  ···  |
		*   +---------------+-------+---------------+-------+-------------------+-------+
		*   | cmi_readEvent | Until | Event occurs  | Until | cmi_destroyCMIris |  ···  |
		*   |               |       |               |       | called            |  ···  |
		*   +---------------+-------+---------------+-------+-------------------+-------+
		*
		*           Block                   Until the event occurs ( timeout = -1 )
		*           Return reason           Event occurs / cmi_destroyCMIris() called   
		*  @param   handle [in]     Handle of the CMIrisLib
		*  @param   cmiEvent [in,out] This is input and output parameter.
		*                           You must valid value to event_id after coupled this after
		*                           you allocated this memory.
		*                           If event occurs, information is set in this CMIrisLib_event.
		*  @param   timeout [in]    Timeout of block ms. This function is blocked by specifed time.
		*                           (Unit:[ms]. =-1: forever,  =0: non blocking)
		*  @retval  E_SUCCESS Successfully.
		*  @retval  1 Time Out occurred before event ocurred.
		*/
		[DllImport(lib)]
		public extern static int cmi_readEvent(CMI_HANDLE handle, [In, Out]CMI_EVENT cmiEvent, int timeout);


		/**
		*  @brief   It is used to clear CMIrisLib_events occurred in CMIrisLib
		*  @detail  Clear CMIrisLib_events occurred in CMIrisLib.
		*    
		*  @param   handle [in]     Handle of the CMIrisLib
		*  @retval  E_SUCCESS Successfully.
		*/
		[DllImport(lib)]
		public extern static int cmi_clearEventQueue(CMI_HANDLE handle);

		/**
		*  @brief   It is used to call cmi_readEvent more safely.
		*  @detail  If you call cmi_readEvent as nonblocking mode(timeout = 0), you must handle the timing error.
		*           By using this function, you can call cmi_readEvent safely as nonblocking mode.
		*           Please see below for detail.
		*           This function should be called by main thread.
		*           
		*           The error occur(EVENT_ID_NONE=0) of cmi_readEvent when:
		*           
		*   +---------------+   +---------------+-------+   +-------------------+-------+
		*   |      API      |   |      API      | Block |   |      API          | Block |
		*   +---------------+---+---------------+-------+---+-------------------+-------+
		*   | cmi_readEvent |   | cmi_readEvent | Until |   | cmi_destroyCMIris | Until |
		*   |  Nonblock     |   |               |       |   |                   |       |
		*   +---------------+   +---------------+-------+   +-------------------+-------+
		*
        *           Block                   Until the event occurs ( timeout = -1 )
		*	        Return reason           EVENT_ID_NONE/Event occurs/cmi_destroyCMIris() called   
		*
		*           The blocking time of cmi_cancelPendingReadEvent as following 
		*           
		*   +----------------------------+---+---------------+-------+---+-------------------+-------+
		*   |       API                  |   |      API      | Block |   |      API          | Block |
		*   +----------------------------+---+---------------+-------+---+-------------------+-------+
		*   | cmi_cancelPendingReadEvent |   | cmi_readEvent | Until |   | cmi_destroyCMIris | Until |
		*   |  (non blocking wait        |   |               |       |   |                   |       |
		*   |   when 1 is returned)      |   |               |       |   |                   |       |
		*   +----------------------------+---+---------------+-------+---+-------------------+-------+
		*
        *           Block                   Until the event occurs ( timeout = -1 )
		*	        Return reason           Event occurs/cmi_destroyCMIris() called   
		*
		* @param   handle [in]     Handle of the CMIrisLib
        *  @retval  0 No events are occurring
        *  @retval  1 Some event is waiting
		*/
		[DllImport(lib)]
		public extern static int cmi_cancelPendingReadEvent(CMI_HANDLE handle);


		/**
		*  @brief   It is used to open a device and prepare for capturing iris.
		*  @detail  Opens the iris device described by pdeviceInfo.
		*           After open the device, call cmi_closeDevice to close the device.
		*  @param   handle [in]     Handle of the CMIris
		*  @param   pdeviceInfo [in]   Point of device information
        *  
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static void cmi_openDevice(CMI_HANDLE handle, CMI_DEVICE_INFO pdeviceInfo);


		/**
		*  @brief   It is used to close a device and release all resources used in device.
		*  @detail  If you want to open device and prepare to execute cmi_startCapture, execute cmi_openDevice
		*           After successfully execute cmi_openDevice, you must call cmi_closeDevice to close device.
		*  @param   handle [in]     Handle of the CMIris
		*  @return  No return value.
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static void cmi_closeDevice(CMI_HANDLE handle);


		/**
		*  @brief   It is used to decide required capturing buffer size.
		*  @detail  If you want to use cmi_startCapture to capture iris, you need allocate to buffer before 
		*           call cmi_startCapture. That time, you have to decide required capturing buffer size by 
		*           this function.
        *  @param   handle [in]            Handle of the CMIris
		*  @param   numPreviewFrames [in]  The Number of Preview Frames to Capture. Please note that this information should be identical with the number used in cmi_startCapture() API. .
        *  @param   maxNumUnselectedImages [in] Set the maximum number of images that are not selected as candidate images. The maximum value of this parameter is 30. Specify 0 in case of not using this function.
		*  @return  Required capturing buffer size.
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static int cmi_getBufferSize(CMI_HANDLE handle, int numPreviewFrames, int maxNumUnselectedImages);

		/**
		 *  @brief   It is used to start to capture iris.
		 *  @detail  After allocate memory space, you can start to capture iris by call 
		 *           cmi_startCapture.
         *  @~english 
         *          You can select following types as preview format.
         *  
         *          CORRECTED_IMAGE(default)         This is the mode where distortion correction is applied to iris images to correct the distortion caused by optical system. This is also the mode where all the process available on CMIris is available.
         *          ORIGINAL_IMAGE                   This is the mode where distortion correction is not applied to iris images, and the images are sent just as they are output from the capture device. It also performs lighting control, image capturing and quality measurement in the same way as it does in CORRECTED_IMAGE mode, and its process time it not so much different from CORRECTED_IMAGE mode. However since all the process provided by CMIris SDK is based on the CORRECTED_IMAGE mode, you may see the possibility of some differences in iris image quality.
		 
         *  @~japanese
         *          次の形式がプレビュー形式の指定に使用可能です。
         *  
         *          CORRECTED_IMAGE    光学系から来る画像の歪みを補正する処理を行います。虹彩画像は歪みを補正した状態で返ります。CMIrisで利用可能な機能はすべて利用できるモードです。
         *          ORIGINAL_IMAGE     光学系から来る画像の歪みは補正しない処理を行います。虹彩画像は歪み補正前の状態で返ります。回光制御、キャプチャ、品質測定はCORRECTED_IMAGE選択時と同じ処理を行います。処理時間はCORRECTED_IMAGEとあまり変わりませんが、画像の処理は、虹彩センサーの信頼性を保つためCORRECTED_IMAGEモードをベースにしています。そのため選択時と比べて違う処理となる場合があります。
		 *  @param   handle [in]        Handle of the CMIris
		 *  @param   bufferSize [in]    Capture buffer size
		 *  @param   buffer [in,out]    The allocated buffer. If you want to cancel, call cmi_stopCapture().
		 */
        [DllImport(lib, PreserveSig = false)]
		public extern static void cmi_startCapture(CMI_HANDLE handle, int bufferSize, SafeBuffer buffer);

        /**
		*  @brief   It is used to release the allocated buffer for preview.
		*  @detail  After read preview image by cmi_readPreview release the preview buffer by this function.
		*
		*           The blocking time of cmi_releasePreviewBuffer as following 
		*           
		*   +--------------------------+-------+
		*   |   API                    | Block |
		*   +--------------------------+-------+
		*   | cmi_readPreview          | N/A   |
		*   |  Non blocking wait       |       |
		*   +--------------------------+-------+
		*   | cmi_releasePreviewBuffer | N/A   |
		*   +--------------------------+-------+
		*
		* @param   handle [in]     Handle of the CMIris
		* @param   buffer [in]     The preview buffer allocated.
		* @return  No return value.
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static void cmi_releasePreviewBuffer(CMI_HANDLE handle, IntPtr buffer);


		/**
		*  @brief   It is used to stop to capture iris.
		*  @detail  Basically, this API is used following two meanings. 
		*           1.stop of process which is called by cmi_startCapture to last.
		*           2.cancellation of process which is called by cmi_startCapture just before.
		*           Please call this API at right time.
		*  @param   handle [in]            Handle of the CMIris
		*  @return  No return value.
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static void cmi_stopCapture(CMI_HANDLE handle);

		/**
		*  @brief It is used to turn on iris lamp and wait to capturing.
		*  @detail In a situation that the frequency of getting iris image is low, this API can get valid iris image
		*          also within as short as 0.1s by turning on the iris lamp in advance by sending it a command.
		*          For example, when you start processing with the image captured by the operation below 6times per
		*          second, call this API in 0.1s before camera's image capturing timing. Since iris camera on Iris Access EMX
		*          takes several images per second for preview from which quality evaluation is made, the 0.1s-advanced API call
		*         is expected to reduce one sequence of quality evaluation. This also contributes to Iris Access EMX having more priority when multiple process
		*          such as liveness detection and face detection are running simultaneously.
		*  
		*  Note that "enough time to keep 34cm distance after registration completed" is required before another
		*  authentication process.
		*  @param   handle [in]            Handle of the cmirisLib
		*  @return  No return value, exception occurs on error.
		*/
        [DllImport(lib, PreserveSig = false)]
		public extern static void cmi_forceCapture(CMI_HANDLE handle);


		/**
		*  @brief   It is used to get valiable of whichEye 
		*  @detail  Using this function, you can get valiable of whichEye.
		*           You can use it to arrange position of the device
		*	@~
		*   @param[in] handle         Handle of the CMIrisLib
		*   @param[out] whichEye The whichEye that you want to get value
        *   
        *   @return 0 on success, 1 on error.
		*   
		*   @retval CMI_EYE_LEFT_EYE Left eye mode . 
		*   @retval CMI_EYE_RIGHT_EYE Right Eye mode. 
		*   @retval CMI_EYE_EITHER_EYE_BOTH_LEADSTO_SUCCESS Either eye mode(Both of eyes lead to success).
		*   @retval CMI_EYE_EITHER_EYE_ONE_LEADSTO_SUCCESS Either eye mode(Only one eye leads to success).
		*/
		[DllImport(lib)]
		public extern static int cmi_getWhichEye(CMI_HANDLE handle, out int whichEye);


		/**
		*  @brief   It is used to set valiable of whichEye 
		*  @detail  Using this function, you can set whichEye.
		*           You can use it to arrange position of the device
		*	@~
		*   @param[in]     handle       Handle of the CMIrisLib
        *   @param[in]     whichEye     The whichEye value that you want to set
		*   @retval        CMI_EYE_LEFT_EYE    Left eye mode .
		*   @retval        CMI_EYE_RIGHT_EYE   Right Eye mode. 
		*   @retval        CMI_EYE_EITHER_EYE_BOTH_LEADSTO_SUCCESS   Either eye mode(Both of eyes lead to success) (Default Value).
		*   @retval        CMI_EYE_EITHER_EYE_ONE_LEADSTO_SUCCESS    Either eye mode(Only one eye leads to success).
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static void cmi_setWhichEye(CMI_HANDLE handle, [MarshalAs(UnmanagedType.I4)]WhichEye whichEye);



		/**
		*  @brief   Gets the border size of captured images as the number of zero-padding.#br#
		*  The unit is pixel.
		*  @detail Gets the border size of captured images as the number of zero-padding as number of vertices and horizontal pixels. The unit is pixel.           
		* @param[in]     handle The class to control between C# and CMIris.dll
		* @param[out] left The number of padding on the left margin of the image.
		* @param[out] right The number of padding on the right margin of the image.
		* @param[out] top The number of padding on the upper margin of the image.
		* @param[out] bottom The number of padding on the lower margin of the image.
        * @return No return value.
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static void cmi_getIrisMargins(CMI_HANDLE handle, out int left, out int right, out int top, out int bottom);


		/**
		*  @brief  Sets the border size of captured images as the number of zero-padding.#br#
		* Set these value to match your application! The unit of these value is pixel.
		*  
		*  @detail Sets the border size of captured images as the number of zero-padding. The unit is pixel.           
        * 
        * @param[in]     handle          Handle of the CMIrisLib
        * @param[in]     left            The number of padding on the left margin of the image.
        * @param[in]     right           The number of padding on the right margin of the image.
        * @param[in]     top             The number of padding on the upper margin of the image.
        * @param[in]     bottom          The number of padding on the lower margin of the image.
        * 
        * @return No return value.
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static void cmi_setIrisMargins(CMI_HANDLE handle, int left, int right, int top, int bottom);

		
		/**
		*  @brief Get "Gaze detection" setting value
		*  @detail Decides whether or not to use the gaze detection function. If you optionally select the gaze detection
		*          dection, then the analysis result of the gaze detection determines the quality.
		*
		*  @param[in]     handle Handle of the CMIris
		*  @param[out] enable 1: use    0: don't use.
		*
		*  @return 0 on success, 1 on error.
		*/
		[DllImport(lib)]
		public extern static int cmi_getGazeDetectionEnabled(CMI_HANDLE handle, out int enable);

		/**
		*  @brief Set "Gaze detection" setting value
		*  @detail This API is used to decide whether or not to use the gaze detection function. If you optionally select the gaze detection
		*          dection, then the analysis result of the gaze detection determines the quality.
		*  This is valid in the next sequence.
		*
		*  @param[in]     handle Handle of the CMIris
		*  @param[in]     enable 1: use    0: don't use
		*
		*  @return 0 on success, 1 on error.
		*/
		[DllImport(lib)]
		public extern static int cmi_setGazeDetectionEnabled(CMI_HANDLE handle, int enable);


		/**
		*  @brief Get "Liveness detection" setting value
		*  @detail Gets whether or not to use the liveness detection function. If you optionally select the liveness detection
		*          dection, then the analysis result of the liveness detection determines the quality.
		*			@~
		*   @param[in]     handle Handle of the CMIris
		*   @param[out] enable 1: use    0: don't use.
		*
		*   @return 0 on success, 1 on error.
		*/
		[DllImport(lib)]
		public extern static int cmi_getLivenessDetectionEnabled(CMI_HANDLE handle, out int enable);

		/**
		*  @brief Set "Liveness detection" setting value
		*  @detail This API is used to decide whether or not to use the liveness detection function. If you optionally select the liveness detection
		*          dection, then the analysis result of the liveness detection determines the quality.
		*			@~
		*   @param[in]     handle Handle of the CMIris
		*   @param[in]     enable 1: use    0: don't use
		*
		*   @return 0 on success, 1 on error.
		*/
		[DllImport(lib)]
		public extern static int cmi_setLivenessDetectionEnabled(CMI_HANDLE handle, int enable);


		/**
		*  @brief Gets the target iris luminance level
		*	@~
		*   @param[in]     handle Handle of the CMIris
		*   @param[out] intensity 40～160
		*
		*   @return 0 on success, 1 on error.
		*/
		[DllImport(lib)]
		public extern static int cmi_getTargetIntensity(CMI_HANDLE handle, out byte intensity);


		/**
		*  @brief Sets the target iris luminance level
		*	@~
		*   @param[in]     handle Handle of the CMIrisLib
		*   @param[in]     intensity 40～160
		*
		*   @return 0 on success, 1 on error.
		*/
		[DllImport(lib)]
		public extern static int cmi_setTargetIntensity(CMI_HANDLE handle, int intensity);



		/// <summary>
		/// PreserveSig is left at its default, so the int status is returned as-is and no exception
		/// is raised. On failure the out value must not be trusted, because the native side may not
		/// have written it.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getMaxXYMovement(CMI_HANDLE handle, out int maxXYMovement);

		/// <summary>
		/// Returns the native status rather than throwing. A rejected value is reported only
		/// through the returned int, so a caller that ignores it will not notice the setting was
		/// refused.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setMaxXYMovement(CMI_HANDLE handle, int maxXYMovement);

		/// <summary>
		/// Status is returned, not thrown, like the XY getter above. The out value is meaningful
		/// only when the returned int reports success.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getMaxZMovement(CMI_HANDLE handle, out int maxZMovement);

		/// <summary>
		/// Non-throwing setter. Check the returned int to learn whether the native side accepted
		/// the value.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setMaxZMovement(CMI_HANDLE handle, int maxZMovement);


		/**
		 *  @brief   It is used to get valiable of BMT mode
		 *  @detail  Using this function, you can get valiable of BMT mode.
		 *           You can use it to arrange position of the device
		 *	@~
		 *   @param[in]     handle      Handle of the CMIrisLib
        *   @return The current BMT mode         
		 *  @retval  CMI_BMT_NONE                No illumination fuction for the face
		 *  @retval  CMI_BMT_CONTINUOUS_LIGHTING Illumination has spanned continuously (default)
		 *  @retval  CMI_BMT_QUIT_AFTER_IRIS     Illumination is not used once a iris image has been obtained
		 */
		[DllImport(lib, PreserveSig = false)]
		[return: MarshalAs(UnmanagedType.I4)]
		public extern static BMTCaptureMode cmi_getBMTMode(CMI_HANDLE handle);
		/**
		*  @brief   It is used to set valiable of BMT mode
		*  @detail  Using this function, you can set valiable of BMT mode.
		*           You can use it to arrange position of the device
		*	@~
		*   @param[in]     handle      Handle of the CMIrisLib
		*   @param[in]     mode        The BMT mode to set
		*   @retval  CMI_BMT_NONE                No illumination fuction for the face
		*   @retval  CMI_BMT_CONTINUOUS_LIGHTING Illumination has spanned continuously (default)
		*   @retval  CMI_BMT_QUIT_AFTER_IRIS     Illumination is not used once a iris image has been obtained
		*/
		[DllImport(lib, PreserveSig = false)]
		public extern static void cmi_setBMTMode(CMI_HANDLE handle, [MarshalAs(UnmanagedType.I4)]BMTCaptureMode mode);


		/// <summary>
		/// Reads the X and Y values together in one native call, so both come from the same state.
		/// Neither is meaningful if the returned status reports an error.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getLeftOffset(CMI_HANDLE handle, out int leftXOffset, out int leftYOffset);
		/// <summary>
		/// Both components are sent in a single call. To change only one, read the current pair
		/// with the getter first and send the unchanged value back, otherwise it is overwritten.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setLeftOffset(CMI_HANDLE handle, int leftXOffset, int leftYOffset);

		/// <summary>
		/// Same layout as the left-side getter: an X and Y pair plus a status int that must be
		/// checked before either value is used.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getRightOffset(CMI_HANDLE handle, out int rightXOffset, out int rightYOffset);
		/// <summary>
		/// Same rule as the left-side setter. Both X and Y are replaced together, so supply the
		/// value you mean to keep for the one you are not changing.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setRightOffset(CMI_HANDLE handle, int rightXOffset, int rightYOffset);


		/// <summary>
		/// Each out byte marshals as one unsigned byte, so every channel is limited to 0 to 255.
		/// All four channels come from one call. Ignore them if the returned status is an error.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getIndicatorBrightness(CMI_HANDLE handle, out byte red, out byte green, out byte brightGreen, out byte blue);
		/// <summary>
		/// All four channels are written at once, and each is a byte, so values above 255 cannot be
		/// expressed here. To change one channel, read the others with the getter first so they are
		/// not reset.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setIndicatorBrightness(CMI_HANDLE handle, byte red, byte green, byte brightGreen, byte blue);

		/// <summary>
		/// Single unsigned byte, range 0 to 255. The returned int is a status and is not thrown as
		/// an exception.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getWhiteBrightness(CMI_HANDLE handle, out byte white);
		/// <summary>
		/// Byte argument, so 0 to 255 is all the declaration can carry. A refused value shows up
		/// only in the returned int.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setWhiteBrightness(CMI_HANDLE handle, byte white);


		/// <summary>
		/// Read-only here, because no matching setter is declared in this class. The status int
		/// must be checked before the out value is used.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getOperatingRangeCenter(CMI_HANDLE handle, out int operatingRangeCenter);
		/// <summary>
		/// Also read-only in this class. For adjustable depth-of-field limits, the in/out pair
		/// further down has both a getter and a setter.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getDepthOfField(CMI_HANDLE handle, out int depthOfField);
		

		/// <summary>
		/// The enabled flag is an int. Other flags in this class use 1 for on and 0 for off. The
		/// value is valid only when the returned status reports success.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getIndicatorEventEnabled(CMI_HANDLE handle, out int enabled);
		/// <summary>
		/// The flag goes over as a plain int, not a bool, so no Boolean marshalling is involved.
		/// Pass the int value directly.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setIndicatorEventEnabled(CMI_HANDLE handle, int enabled);


		/// <summary>
		/// Both intervals are counted in frames, not milliseconds, as the parameter names state.
		/// The first and the next intervals are read together in one call.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getVoiceCueTimeInterval(CMI_HANDLE handle, out int firstTimeInterval_frames, out int nextTimeInterval_frames);
		/// <summary>
		/// Both intervals are set in one call, in frames. Changing one requires resending the
		/// other, or it is overwritten by whatever is passed.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setVoiceCueTimeInterval(CMI_HANDLE handle, int firstTimeInterval_frames, int nextTimeInterval_frames);


		/// <summary>
		/// Value is in frames, per the parameter name. Check the returned status before using it.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getMaxFrameDiffInEitherEyeMode(CMI_HANDLE handle, out int maxFrameDiffinEitherEyeMode);
		/// <summary>
		/// Non-throwing setter. The returned int is the only sign that the native side rejected the
		/// value.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setMaxFrameDiffInEitherEyeMode(CMI_HANDLE handle, int maxFrameDiffinEitherEyeMode);


		/// <summary>
		/// The mode is a raw int here, not an enum, so no value checking happens on the managed
		/// side before the call.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getFaceCaptureMode(CMI_HANDLE handle, out int faceCaptureMode);
		/// <summary>
		/// Any int is passed straight through. Only the native status tells whether the mode was
		/// accepted.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setFaceCaptureMode(CMI_HANDLE handle, int faceCaptureMode);



		/// <summary>
		/// Int flag read through an out parameter. It is valid only when the call reports success.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getMotorReturnToInitEnabled(CMI_HANDLE handle, out int enabled);
		/// <summary>
		/// Int flag. The outcome is reported in the returned int, not by an exception.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setMotorReturnToInitEnabled(CMI_HANDLE handle, int enabled);


		/// <summary>
		/// Reads the in and out limits as a pair in one call, so they are consistent with each
		/// other. Both are invalid if the status reports an error.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getInOutDepthOfField(CMI_HANDLE handle, out int inDepthOfField, out int outDepthOfField);
		/// <summary>
		/// Both limits are replaced together. Read the current pair first if only one of them
		/// should change.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setInOutDepthOfField(CMI_HANDLE handle, int inDepthOfField, int outDepthOfField);

		/// <summary>
		/// Int flag through an out parameter. Check the returned status before relying on it.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getPSDEnabled(CMI_HANDLE handle, out int enable);
		/// <summary>
		/// Int flag. No exception is raised on failure, so the returned int has to be inspected.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setPSDEnabled(CMI_HANDLE handle, int enable);

		/// <summary>
		/// Int flag that is valid only on a success status, like the other non-throwing getters.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_getFacePreviewEnabled(CMI_HANDLE handle, out int enable);

		/// <summary>
		/// Int flag. Whether it took effect is reported only through the returned status value.
		/// </summary>
		[DllImport(lib)]
		public extern static int cmi_setFacePreviewEnabled(CMI_HANDLE handle, int enable);

	}
}
