// Stand-in for the 3D view's renderer (the qd_* library), which is not rebuilt here. qd_rotate_ex
// is the one entry Module1 calls, from the 3D control's callback C3d_ctrl_cb; this plain stand-in
// does nothing, so the callback can run and report the message handled.
internal unsafe partial class Module1
{
	internal static void qd_rotate_ex(qd_handle_type* hqd, int arg1, int arg2)
	{
	}
}
