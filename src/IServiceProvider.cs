/*
 * Declares the COM IServiceProvider interface so managed code can call an unmanaged object's
 * QueryService with a service GUID and an interface GUID and receive the requested object.
 */
using System;
using System.Runtime.InteropServices;

namespace WelriNo.Forms
{
	/// <summary> COMö]·w¼cĩÄIServiceProvider¼cļšĪIServiceProviderĘĨ¼cķ”Ę÷āŨšo””Į(ĄrÄÜČĄØÔ°ęŧybj) </summary>
	[ComImport, Guid( "6D5140C1-7436-11CE-8034-00AA006009FA" ), ComVisible( true ), InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface IServiceProvider
	{
#pragma warning disable 108,114
		/// <summary>
		/// PreserveSig hands back the raw HRESULT as an int instead of throwing, so callers must
		/// check it; zero (S_OK) signals success.
		/// </summary>
		[ PreserveSig ]
		[ return: MarshalAs( UnmanagedType.I4 ) ]
		int QueryService(
			ref Guid guidService,
			ref Guid riid,
			[ MarshalAs( UnmanagedType.Interface ) ]out object ppvObject );
#pragma warning restore 108,114
	}
}
