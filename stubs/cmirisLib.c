/*
 * Stand-in for the native iris-camera library cmirisLib.dll and the camera it drives: neither is
 * here. It exports every entry point that 001_CmirisLibWrapper/src/cmirisLib.cs declares, with the
 * signature each declaration implies, and keeps per handle a simulated device: its state, its two
 * event queues, its settings and the preview frames that it writes.
 *
 * Entries declared PreserveSig = false return an HRESULT and write a C# return value through their
 * last parameter; the others return 0 on success and 1 on error, leaving their out values unwritten
 * on error.
 *
 * Its own values: version 1.2.0; a preview frame is FRAME_WIDTH x FRAME_HEIGHT bytes, pixel (x, y)
 * of frame f being (x + y + 16 * f) mod 256. Capture events: EVENT_PREVIEW_FRAME for each preview
 * frame written, EVENT_CAPTURE_FORCED, EVENT_CAPTURE_STOPPED. Device events: EVENT_DEVICE_OPENED,
 * EVENT_DEVICE_CLOSED. A read that a cancel or cmi_destroyCMIris wakes returns 0 with EVENT_ID_NONE.
 */
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <time.h>

typedef int32_t HRESULT;
#define S_OK 0
#define E_HANDLE ((HRESULT)0x80070006)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define E_POINTER ((HRESULT)0x80004003)
#define E_OUTOFMEMORY ((HRESULT)0x8007000E)
#define E_NOT_VALID_STATE ((HRESULT)0x8007139F)

#define CMI_MODEL_EMX 1
#define MAX_UNSELECTED_IMAGES 30
#define FRAME_WIDTH 64
#define FRAME_HEIGHT 48
#define FRAME_SIZE (FRAME_WIDTH * FRAME_HEIGHT)

enum { EVENT_ID_NONE, EVENT_PREVIEW_FRAME, EVENT_CAPTURE_FORCED, EVENT_CAPTURE_STOPPED };
enum { EVENT_DEVICE_OPENED = 1, EVENT_DEVICE_CLOSED };

#define QUEUE_SIZE 64

typedef struct {
	int ids[QUEUE_SIZE];
	int head, count;
	unsigned cancels; /* bumped by each cancel; a read that sees it change is woken */
	int readers;      /* reads blocked on this queue */
} queue_t;

typedef struct cmiris {
	struct cmiris *next;
	pthread_mutex_t lock;
	pthread_cond_t changed;
	int model, open, capturing, destroyed;
	queue_t events, dm_events;
	int preview_frames, buffer_size;
	void *preview;
	int which_eye, bmt_mode, margins[4];
	int gaze, liveness, max_xy, max_z, left[2], right[2], indicator_events;
	unsigned char target_intensity, indicator[4], white;
	int voice_cue[2], max_frame_diff, face_capture_mode, motor_return, in_out_dof[2], psd, face_preview;
} cmiris_t;

static cmiris_t *live;
static pthread_mutex_t live_lock = PTHREAD_MUTEX_INITIALIZER;

static cmiris_t *find(void *handle)
{
	cmiris_t *c;
	pthread_mutex_lock(&live_lock);
	for (c = live; c && c != handle; c = c->next)
		;
	pthread_mutex_unlock(&live_lock);
	return c;
}

static void push(cmiris_t *c, queue_t *q, int id)
{
	if (q->count == QUEUE_SIZE) { /* full: the oldest event is dropped */
		q->head = (q->head + 1) % QUEUE_SIZE;
		q->count--;
	}
	q->ids[(q->head + q->count++) % QUEUE_SIZE] = id;
	pthread_cond_broadcast(&c->changed);
}

static int read_queue(void *handle, queue_t *(*which)(cmiris_t *), int *event_id, int timeout)
{
	cmiris_t *c = find(handle);
	struct timespec until;
	queue_t *q;
	unsigned cancels;
	int rc = 1;

	if (!c || !event_id)
		return 1;
	clock_gettime(CLOCK_REALTIME, &until);
	if (timeout > 0) {
		until.tv_sec += timeout / 1000;
		until.tv_nsec += (long)(timeout % 1000) * 1000000L;
		if (until.tv_nsec >= 1000000000L) {
			until.tv_sec++;
			until.tv_nsec -= 1000000000L;
		}
	}
	pthread_mutex_lock(&c->lock);
	q = which(c);
	cancels = q->cancels;
	q->readers++;
	while (!q->count && !c->destroyed && q->cancels == cancels && timeout != 0) {
		if (timeout < 0)
			pthread_cond_wait(&c->changed, &c->lock);
		else if (pthread_cond_timedwait(&c->changed, &c->lock, &until) == ETIMEDOUT)
			break;
	}
	if (q->count) {
		*event_id = q->ids[q->head];
		q->head = (q->head + 1) % QUEUE_SIZE;
		q->count--;
		rc = 0;
	} else if (c->destroyed || q->cancels != cancels) {
		*event_id = EVENT_ID_NONE;
		rc = 0;
	}
	q->readers--;
	pthread_cond_broadcast(&c->changed);
	pthread_mutex_unlock(&c->lock);
	return rc;
}

static queue_t *capture_queue(cmiris_t *c) { return &c->events; }
static queue_t *device_queue(cmiris_t *c) { return &c->dm_events; }

/* Wakes a read pending on the queue; returns 1 when an event is waiting in it, 0 otherwise. */
static int cancel_read(cmiris_t *c, queue_t *q)
{
	int waiting;
	pthread_mutex_lock(&c->lock);
	q->cancels++;
	waiting = q->count > 0;
	pthread_cond_broadcast(&c->changed);
	pthread_mutex_unlock(&c->lock);
	return waiting;
}

static int clear_queue(void *handle, queue_t *(*which)(cmiris_t *))
{
	cmiris_t *c = find(handle);
	if (!c)
		return 1;
	pthread_mutex_lock(&c->lock);
	which(c)->count = 0;
	pthread_mutex_unlock(&c->lock);
	return 0;
}

HRESULT cmi_getCMIrisVersion(int *major, int *minor, int *revision)
{
	if (!major || !minor || !revision)
		return E_POINTER;
	*major = 1;
	*minor = 2;
	*revision = 0;
	return S_OK;
}

HRESULT cmi_createCMIris(int model, void **handle)
{
	cmiris_t *c;
	if (!handle)
		return E_POINTER;
	if (model != CMI_MODEL_EMX)
		return E_INVALIDARG;
	if (!(c = calloc(1, sizeof *c)))
		return E_OUTOFMEMORY;
	pthread_mutex_init(&c->lock, NULL);
	pthread_cond_init(&c->changed, NULL);
	c->model = model;
	c->which_eye = 2; /* CMI_EYE_EITHER_EYE_BOTH_LEADSTO_SUCCESS */
	c->bmt_mode = 1;  /* CMI_BMT_CONTINUOUS_LIGHTING */
	c->target_intensity = 100;
	c->max_xy = 20;
	c->max_z = 30;
	c->indicator_events = 1;
	c->indicator[0] = c->indicator[1] = c->indicator[2] = c->indicator[3] = 128;
	c->white = 128;
	c->voice_cue[0] = 30;
	c->voice_cue[1] = 60;
	c->max_frame_diff = 10;
	c->motor_return = 1;
	c->in_out_dof[0] = c->in_out_dof[1] = 30;
	pthread_mutex_lock(&live_lock);
	c->next = live;
	live = c;
	pthread_mutex_unlock(&live_lock);
	*handle = c;
	return S_OK;
}

HRESULT cmi_destroyCMIris(void *handle)
{
	cmiris_t **p, *c = NULL;
	pthread_mutex_lock(&live_lock);
	for (p = &live; *p; p = &(*p)->next)
		if (*p == handle) {
			c = *p;
			*p = c->next;
			break;
		}
	pthread_mutex_unlock(&live_lock);
	if (!c)
		return E_HANDLE;
	pthread_mutex_lock(&c->lock);
	c->destroyed = 1;
	pthread_cond_broadcast(&c->changed);
	while (c->events.readers || c->dm_events.readers)
		pthread_cond_wait(&c->changed, &c->lock);
	pthread_mutex_unlock(&c->lock);
	pthread_cond_destroy(&c->changed);
	pthread_mutex_destroy(&c->lock);
	free(c);
	return S_OK;
}

int cmi_readDMEvent(void *handle, int *event, int timeout) { return read_queue(handle, device_queue, event, timeout); }
int cmi_clearDMEventQueue(void *handle) { return clear_queue(handle, device_queue); }
int cmi_readEvent(void *handle, int *event, int timeout) { return read_queue(handle, capture_queue, event, timeout); }
int cmi_clearEventQueue(void *handle) { return clear_queue(handle, capture_queue); }

HRESULT cmi_cancelPendingReadDMEvent(void *handle)
{
	cmiris_t *c = find(handle);
	if (!c)
		return E_HANDLE;
	cancel_read(c, &c->dm_events);
	return S_OK;
}

int cmi_cancelPendingReadEvent(void *handle)
{
	cmiris_t *c = find(handle);
	return c ? cancel_read(c, &c->events) : 0;
}

/* Runs a command under the handle's lock: E_HANDLE for an unknown handle, else what it returns. */
#define COMMAND(handle, ...) \
	cmiris_t *c = find(handle); \
	HRESULT hr = S_OK; \
	if (!c) \
		return E_HANDLE; \
	pthread_mutex_lock(&c->lock); \
	__VA_ARGS__; \
	pthread_mutex_unlock(&c->lock); \
	return hr;

HRESULT cmi_openDevice(void *handle, const int *device_info)
{
	COMMAND(handle, {
		if (!device_info)
			hr = E_POINTER;
		else if (*device_info != c->model)
			hr = E_INVALIDARG;
		else if (c->open)
			hr = E_NOT_VALID_STATE;
		else {
			c->open = 1;
			push(c, &c->dm_events, EVENT_DEVICE_OPENED);
		}
	})
}

HRESULT cmi_closeDevice(void *handle)
{
	COMMAND(handle, {
		if (!c->open)
			hr = E_NOT_VALID_STATE;
		else {
			c->open = c->capturing = 0;
			push(c, &c->dm_events, EVENT_DEVICE_CLOSED);
		}
	})
}

HRESULT cmi_getBufferSize(void *handle, int num_preview_frames, int max_unselected_images, int *size)
{
	COMMAND(handle, {
		if (!size)
			hr = E_POINTER;
		else if (num_preview_frames < 0 || max_unselected_images < 0 || max_unselected_images > MAX_UNSELECTED_IMAGES)
			hr = E_INVALIDARG;
		else {
			c->preview_frames = num_preview_frames;
			c->buffer_size = FRAME_SIZE * (num_preview_frames + max_unselected_images);
			*size = c->buffer_size;
		}
	})
}

HRESULT cmi_startCapture(void *handle, int buffer_size, unsigned char *buffer)
{
	COMMAND(handle, {
		if (!c->open || c->capturing)
			hr = E_NOT_VALID_STATE;
		else if (!buffer || buffer_size < c->buffer_size)
			hr = E_INVALIDARG;
		else {
			int f, x, y;
			for (f = 0; f < c->preview_frames; f++) {
				for (y = 0; y < FRAME_HEIGHT; y++)
					for (x = 0; x < FRAME_WIDTH; x++)
						buffer[f * FRAME_SIZE + y * FRAME_WIDTH + x] = (unsigned char)(x + y + 16 * f);
				push(c, &c->events, EVENT_PREVIEW_FRAME);
			}
			c->preview = buffer;
			c->capturing = 1;
		}
	})
}

HRESULT cmi_releasePreviewBuffer(void *handle, void *buffer)
{
	COMMAND(handle, {
		if (!buffer || buffer != c->preview)
			hr = E_INVALIDARG;
		else
			c->preview = NULL;
	})
}

HRESULT cmi_stopCapture(void *handle)
{
	COMMAND(handle, {
		if (!c->open)
			hr = E_NOT_VALID_STATE;
		else if (c->capturing) {
			c->capturing = 0;
			push(c, &c->events, EVENT_CAPTURE_STOPPED);
		}
	})
}

HRESULT cmi_forceCapture(void *handle)
{
	COMMAND(handle, {
		if (!c->capturing)
			hr = E_NOT_VALID_STATE;
		else {
			c->capturing = 0;
			push(c, &c->events, EVENT_CAPTURE_FORCED);
		}
	})
}

HRESULT cmi_setWhichEye(void *handle, int which_eye)
{
	COMMAND(handle, {
		if (which_eye < 0 || which_eye > 3)
			hr = E_INVALIDARG;
		else
			c->which_eye = which_eye;
	})
}

HRESULT cmi_getIrisMargins(void *handle, int *left, int *right, int *top, int *bottom)
{
	COMMAND(handle, {
		if (!left || !right || !top || !bottom)
			hr = E_POINTER;
		else {
			*left = c->margins[0];
			*right = c->margins[1];
			*top = c->margins[2];
			*bottom = c->margins[3];
		}
	})
}

HRESULT cmi_setIrisMargins(void *handle, int left, int right, int top, int bottom)
{
	COMMAND(handle, {
		if (left < 0 || right < 0 || top < 0 || bottom < 0)
			hr = E_INVALIDARG;
		else {
			c->margins[0] = left;
			c->margins[1] = right;
			c->margins[2] = top;
			c->margins[3] = bottom;
		}
	})
}

HRESULT cmi_getBMTMode(void *handle, int *mode)
{
	COMMAND(handle, {
		if (!mode)
			hr = E_POINTER;
		else
			*mode = c->bmt_mode;
	})
}

HRESULT cmi_setBMTMode(void *handle, int mode)
{
	COMMAND(handle, {
		if (mode < 0 || mode > 2)
			hr = E_INVALIDARG;
		else
			c->bmt_mode = mode;
	})
}

/*
 * The status settings: 0 on success, 1 on error (unknown handle, or a value that the setter
 * refuses, which keeps the old value).
 */
#define STATUS(handle, ok, ...) \
	cmiris_t *c = find(handle); \
	if (!c || !(ok)) \
		return 1; \
	pthread_mutex_lock(&c->lock); \
	__VA_ARGS__; \
	pthread_mutex_unlock(&c->lock); \
	return 0;

#define FLAG(v) ((v) == 0 || (v) == 1)
#define GET1(name, type, field) \
	int name(void *handle, type *v) { STATUS(handle, v, *v = c->field) }
#define SET1(name, type, field, valid) \
	int name(void *handle, type v) { STATUS(handle, valid, c->field = v) }
#define GET2(name, field) \
	int name(void *handle, int *a, int *b) { STATUS(handle, a && b, { *a = c->field[0]; *b = c->field[1]; }) }
#define SET2(name, field) \
	int name(void *handle, int a, int b) { STATUS(handle, 1, { c->field[0] = a; c->field[1] = b; }) }

GET1(cmi_getWhichEye, int, which_eye)
GET1(cmi_getGazeDetectionEnabled, int, gaze)
SET1(cmi_setGazeDetectionEnabled, int, gaze, FLAG(v))
GET1(cmi_getLivenessDetectionEnabled, int, liveness)
SET1(cmi_setLivenessDetectionEnabled, int, liveness, FLAG(v))
GET1(cmi_getTargetIntensity, unsigned char, target_intensity)
SET1(cmi_setTargetIntensity, int, target_intensity, v >= 40 && v <= 160)
GET1(cmi_getMaxXYMovement, int, max_xy)
SET1(cmi_setMaxXYMovement, int, max_xy, 1)
GET1(cmi_getMaxZMovement, int, max_z)
SET1(cmi_setMaxZMovement, int, max_z, 1)
GET2(cmi_getLeftOffset, left)
SET2(cmi_setLeftOffset, left)
GET2(cmi_getRightOffset, right)
SET2(cmi_setRightOffset, right)
GET1(cmi_getWhiteBrightness, unsigned char, white)
SET1(cmi_setWhiteBrightness, unsigned char, white, 1)
GET1(cmi_getIndicatorEventEnabled, int, indicator_events)
SET1(cmi_setIndicatorEventEnabled, int, indicator_events, FLAG(v))
GET2(cmi_getVoiceCueTimeInterval, voice_cue)
SET2(cmi_setVoiceCueTimeInterval, voice_cue)
GET1(cmi_getMaxFrameDiffInEitherEyeMode, int, max_frame_diff)
SET1(cmi_setMaxFrameDiffInEitherEyeMode, int, max_frame_diff, 1)
GET1(cmi_getFaceCaptureMode, int, face_capture_mode)
SET1(cmi_setFaceCaptureMode, int, face_capture_mode, 1)
GET1(cmi_getMotorReturnToInitEnabled, int, motor_return)
SET1(cmi_setMotorReturnToInitEnabled, int, motor_return, FLAG(v))
GET2(cmi_getInOutDepthOfField, in_out_dof)
SET2(cmi_setInOutDepthOfField, in_out_dof)
GET1(cmi_getPSDEnabled, int, psd)
SET1(cmi_setPSDEnabled, int, psd, FLAG(v))
GET1(cmi_getFacePreviewEnabled, int, face_preview)
SET1(cmi_setFacePreviewEnabled, int, face_preview, FLAG(v))

int cmi_getIndicatorBrightness(void *handle, unsigned char *red, unsigned char *green, unsigned char *bright_green, unsigned char *blue)
{
	STATUS(handle, red && green && bright_green && blue, {
		*red = c->indicator[0];
		*green = c->indicator[1];
		*bright_green = c->indicator[2];
		*blue = c->indicator[3];
	})
}

int cmi_setIndicatorBrightness(void *handle, unsigned char red, unsigned char green, unsigned char bright_green, unsigned char blue)
{
	STATUS(handle, 1, {
		c->indicator[0] = red;
		c->indicator[1] = green;
		c->indicator[2] = bright_green;
		c->indicator[3] = blue;
	})
}

/* Read-only: the operating range centre (mm) and its depth of field (mm) of the stand-in camera. */
int cmi_getOperatingRangeCenter(void *handle, int *center) { STATUS(handle, center, *center = 340) }
int cmi_getDepthOfField(void *handle, int *depth) { STATUS(handle, depth, *depth = 60) }
