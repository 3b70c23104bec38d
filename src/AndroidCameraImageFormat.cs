/*
 * Image encoding for camera captures, with JPG as 0 and PNG as 1.
 */
using UnityEngine;

public enum AndroidCameraImageFormat {
	JPG = 0,
	PNG = 1
}
