/*
 * On the first Awake across all instances, finds the current process's top-level window and
 * reapplies its own position and size through SetWindowPos. StarNum is static, so later instances
 * and scene loads skip the call.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using UnityEngine;

public class ZhiDing : MonoBehaviour
{
	public static int StarNum;

	public Rect screenPosition;

	[DllImport("user32.dll", EntryPoint = "SetWindowPos")]
	private static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

	[DllImport("user32.dll", EntryPoint = "EnumWindows", SetLastError = true)]
	public static extern bool EnumWindows(WNDENUMPROC lpEnumFunc, uint lParam);

	[DllImport("user32.dll", EntryPoint = "GetParent", SetLastError = true)]
	public static extern IntPtr GetParent(IntPtr hWnd);

	[DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
	public static extern uint GetWindowThreadProcessId(IntPtr hWnd, ref uint lpdwProcessId);

	[DllImport("kernel32.dll", EntryPoint = "SetLastError")]
	public static extern void SetLastError(uint dwErrCode);

	[DllImport("user32.dll", EntryPoint = "GetWindowRect")]
	private static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

	private void Awake()
	{
		if (StarNum != 0)
		{
			return;
		}
		RECT lpRect = default(RECT);
		lpRect.left = 0;
		lpRect.right = 0;
		lpRect.top = 0;
		lpRect.bottom = 0;
		IntPtr processWnd = GetProcessWnd();
		// If no window was found, the handle is zero and the rectangle keeps its zeroed fields.
		GetWindowRect(processWnd, ref lpRect);
		float width = lpRect.right - lpRect.left;
		float height = lpRect.bottom - lpRect.top;
		SetWindowPos(processWnd, 0, lpRect.left, lpRect.top, (int)width, (int)height, 64u);
		StarNum = 1;
	}

	public static IntPtr GetProcessWnd()
	{
		WindowFinder finder = new WindowFinder();
		finder.ptrWnd = IntPtr.Zero;
		uint lParam = (uint)Process.GetCurrentProcess().Id;
		// EnumWindows returns false when a callback stops it; the callback clears the last error,
		// so false with error 0 means a window was found, and any other outcome returns zero.
		if (!EnumWindows(finder.OnEnumWindow, lParam) && Marshal.GetLastWin32Error() == 0)
		{
			return finder.ptrWnd;
		}
		return IntPtr.Zero;
	}

	private sealed class WindowFinder
	{
		public IntPtr ptrWnd;

		internal bool OnEnumWindow(IntPtr hwnd, uint lParam)
		{
			uint lpdwProcessId = 0u;
			// Windows with a parent are skipped so that only top-level windows match.
			if (GetParent(hwnd) != IntPtr.Zero)
			{
				return true;
			}
			GetWindowThreadProcessId(hwnd, ref lpdwProcessId);
			// lParam carries the current process id; returning true continues enumeration.
			if (lpdwProcessId != lParam)
			{
				return true;
			}
			ptrWnd = hwnd;
			SetLastError(0u);
			return false;
		}
	}

	/// <summary>
	/// Field order left, top, right, bottom matches the Win32 RECT layout that GetWindowRect fills.
	/// </summary>
	private struct RECT
	{
		public int left;

		public int top;

		public int right;

		public int bottom;
	}

	public delegate bool WNDENUMPROC(IntPtr hwnd, uint lParam);
}
