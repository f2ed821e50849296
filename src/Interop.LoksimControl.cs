/*
 * Declares the managed COM interop types for an automation server: a dual, dispatchable interface
 * with six methods bound to DispIds 1 to 6, and a coclass whose extern methods the runtime
 * forwards to the COM object. LoksimAutoServer carries CoClassAttribute, so C# code can write new
 * LoksimAutoServer() and get a LoksimAutoServerClass instance. Events go through a connection
 * point: the provider casts the container it is given, looks up the connection point for the
 * events interface GUID in Init, and during cleanup unadvises every stored sink cookie before
 * releasing that connection point.
 */
namespace LoksimControl
{
    using System;
    
    
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM reaches this helper
    /// only through the interfaces it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ILoksimAutoServerEvents_SinkHelper : ILoksimAutoServerEvents
    {
        
        /// <summary>
        /// Holds the cookie for an advised sink; it starts at 0, and Finalize passes it to
        /// Unadvise, so it must match the value the connection point issued.
        /// </summary>
        public int m_dwCookie;
        
        internal ILoksimAutoServerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("35F2D309-C825-4FAD-BEE7-CA6F5E51101A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface ILoksimAutoServer
    {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        bool LoksimIsRunning();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void StartWaitForCommands([System.Runtime.InteropServices.InAttribute()] int TimeOut);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void StopWaitForCommands();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        bool SimulationIsRunning();

        /// <summary>
        /// The parameter and the return value are both marshaled as COM BSTRs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSimData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ParamStr);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void SendKey([System.Runtime.InteropServices.InAttribute()] int KeyIndex);
    }
    
    /// <summary>
    /// Uses the same GUID as ILoksimAutoServer, and CoClassAttribute names the concrete class that
    /// new creates.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("35F2D309-C825-4FAD-BEE7-CA6F5E51101A")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(LoksimAutoServerClass))]
    public interface LoksimAutoServer : ILoksimAutoServer, ILoksimAutoServerEvents_Event
    {
    }
    
    /// <summary>
    /// The events interface has no members, so a sink implementing it receives no callbacks.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("EC0B0BD3-A000-41B0-A325-C84F27EA5E54")]
    public interface ILoksimAutoServerEvents
    {
    }

    /// <summary>
    /// The source-interfaces list names the events interface by its full type name and ends with
    /// the required double null terminator.
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("LoksimControl.ILoksimAutoServerEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("64CF4CD3-FA44-4606-B7FD-279BB59C51CA")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class LoksimAutoServerClass : ILoksimAutoServer, LoksimAutoServer, ILoksimAutoServerEvents_Event
    {
        
        /// <summary>
        /// InternalCall externs have no managed body; each DispId must equal the one on the
        /// matching ILoksimAutoServer member, or late-bound calls would reach the wrong method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern bool LoksimIsRunning();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void StartWaitForCommands([System.Runtime.InteropServices.InAttribute()] int TimeOut);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void StopWaitForCommands();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern bool SimulationIsRunning();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetSimData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ParamStr);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void SendKey([System.Runtime.InteropServices.InAttribute()] int KeyIndex);
    }
    
    /// <summary>
    /// Links the events interface to its provider type, which the runtime instantiates when events
    /// are used on the coclass.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(ILoksimAutoServerEvents), typeof(ILoksimAutoServerEvents_EventProvider))]
    public interface ILoksimAutoServerEvents_Event
    {
    }
    
    internal sealed partial class ILoksimAutoServerEvents_EventProvider : ILoksimAutoServerEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Set in the constructor; Init uses it to find the connection point.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds the sink helpers whose cookies are unadvised during cleanup; Init creates it.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Stays null until Init finds the connection point, and the cleanup in Finalize does
        /// nothing while it is null.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            // The GUID is taken from the events interface type and passed by ref because
            // FindConnectionPoint's signature requires it.
            System.Guid g = typeof(ILoksimAutoServerEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public ILoksimAutoServerEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if the container does not implement
            // UCOMIConnectionPointContainer.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        public void Dispose()
        {
            // Runs the cleanup directly, then SuppressFinalize keeps the runtime from finalizing
            // this object again.
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
        
        public void Finalize()
        {
            if ((this.m_ConnectionPoint != null))
            {
                // Every element is cast to ILoksimAutoServerEvents_SinkHelper, so adding any other
                // type to the list would throw here.
                foreach (ILoksimAutoServerEvents_SinkHelper sink in this.m_aEventSinkHelpers)
                {
                    this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                // Releases the runtime callable wrapper's reference to the connection point once
                // all sinks have been unadvised.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
            }
        }
    }
}
