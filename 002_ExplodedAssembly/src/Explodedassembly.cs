using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SpinFireProAutomationLib;
using Extensibility;

namespace ExplodedAssembly
{
    //Exploded public interface
    public enum ExplodedType {typeLinear, typeRadial, typeSphere};
    public enum ExplodedOptions {optionDistanceMultiplayer,optionEqualSpace,optionFixedDistance};

    /// <summary>
    /// Declaration order gives the values 0 to 5, which tree icon lookups rely on; insert new ids
    /// only at the end.
    /// </summary>
    public enum ListImagesId {sfAssembly, sfPartinstace, sfSurface, sfPolyline, sfPointset,sfError};
    public enum SelectPartType {typeAllParts,typeSelectParts};
    /// <summary>
    /// Numeric values are fixed and jump from 4 to 10 between metric and imperial units, so casts
    /// from stored or external integers must use these exact numbers.
    /// </summary>
    public enum SFUnitsType {typeMICRON = 0,
                              typeMILLIMETERS = 1, 
                              typeCENTIMETERS = 2, 
                              typeMETERS = 3, 
                              typeKILOMETERS = 4, 
                              typeMICROINCHES = 10, 
                              typeMILS = 11, 
                              typeINCHES = 12, 
                              typeFEET = 13, 
                              typeMILES = 14};

    internal enum Action {ExplodingProcess,
                          PickupFrom3D,
                          ChangeSelection,
                          CreateCustomPlane,
                          CreateCustomLinePoint1,
                          CreateCustomLinePoint2,
                          CreateCustomPoint,
                          ReferenceFrameActivate,
                          ReferenceFrameRemove,
                          ReferenceFrameChanged,
                          None};

    /// <summary>
    /// canBeExist is 0 and the only state in which the workspace is usable; the other values name
    /// the first failed check.
    /// </summary>
    internal enum WorkspaceState : short {canBeExist,
                                          ActiveDocumentIsNull,
                                          ActiveDocumentTypeIsNot_sfXViewDocumentType,
                                          xViewIsNull};

    //event Log in server
    public enum pluginEventType { error,success };
    //for process event from engine
    //update Progress bar
    public interface IUpdateEvents
    {
        void UpdateProgress(int minPos, int maxPos, int currPos, string labelText);
    };
    //close from on end
    public interface ICloseFormEvent
    {
        void CloseFormProgress();
    };

    public interface ILogsEvents
	{
		void NextEventLog(pluginEventType eventType, string eventBody, string extInfo);								
    };

    //delegat for event form end working process
    public delegate void EngineCloseFormEventHandler();
    //delegat for update progress value
    public delegate void EngineUpdateProgressEventHandler(int minPos, int maxPos, int currPos, string labelText);
    public delegate void EngineLogEventHandler(pluginEventType eventType, string eventBody, string extInfo);


    /// <summary>
    /// Static hub that passes success and error log messages from the engine to every subscriber.
    /// </summary>
    public static class LogEvents
	{
		private static EngineLogEventHandler m;

		public static event EngineLogEventHandler logEvent
		{
			// Synchronized locks on the type for static accessors, serializing add and remove;
			// Advise, Unadvise and GenerateEvent take no lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m -= value; }			
		}

		public static void Advise(ILogsEvents itfImpl)
		{
			// Delegates built from the same object and method compare equal, so Unadvise with the
			// same instance removes exactly this subscription.
			m += new EngineLogEventHandler(itfImpl.NextEventLog);
		}

		public static void Unadvise(ILogsEvents itfImpl)
		{
			m -= new EngineLogEventHandler(itfImpl.NextEventLog);
		}

		public static void GenerateEvent(pluginEventType eventType, string eventBody, string extInfo)
		{
			// Throws NullReferenceException when nothing is subscribed, so callers check
			// haveSigners() first.
			m(eventType, eventBody, extInfo);
		}
		
		/// <summary>
		/// True while at least one handler is attached through logEvent or Advise.
		/// </summary>
		public static bool haveSigners()
		{
			bool returnValue;
			if(m==null)
			{
				returnValue = false;
			}
			else
			{
				returnValue = true;
			}
			return returnValue;
		}
	};	
}
