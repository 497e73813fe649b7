/*
 * Gathers a plain-text diagnostic report about the machine and the running process, reached
 * through one lazily created Instance. ToString drives the report: it queries the WMI classes
 * named by WmiCommands, reads entries from the machine's Uninstall registry key, Outlook add-ins
 * from the current user's hive, the Internet Explorer key, and the assemblies loaded in the
 * current AppDomain, appending each as a bracketed section. Most registry and WMI reads sit inside
 * catches that turn failures into "unknown" values, skipped entries or "No Information Available"
 * text. The file listing, registry export and library lookup helpers are public but are not used
 * by ToString.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Reflection;
using Microsoft.Win32;
using System.Text;

namespace Ralrilor.Digest
{
    /// <summary>
    /// This class takes all information from software installed on current computer
    /// </summary>
    public class SystemInformationCollector
    {
        #region Static

        /// <summary>
        /// Holds the one instance handed out by Instance; it is null until the first read of that
        /// property and then kept from then on.
        /// </summary>
        static SystemInformationCollector _infoCollector;

        #endregion

        #region Custom enums
        /// <summary>
        /// Member names are turned into strings by ToString and used as registry value names by
        /// GetRegValue, so each name must match the registry value's spelling exactly; renaming a
        /// member changes which value is read.
        /// </summary>
        private enum SoftwareInfo
        {
            Publisher,
            DisplayName,
            InstallLocation,
            DisplayVersion,
            DisplayIcon,
            Version,
            Build
        }

        #endregion

        #region Properties

        /// <summary>
        /// WMI classes that can be queried
        /// </summary>
        public enum WmiCommands
        {
            /// <summary>
            /// Each member's name is used verbatim, via ToString, as the class in the "select *
            /// from" query built by GetWMISystemInfo, so a member whose name is not a WMI class on
            /// the machine produces the "No Information Available" section instead of data.
            /// </summary>
            Win32_1394Controller,
            Win32_1394ControllerDevice,
            Win32_Account,
            Win32_AccountSID,
            Win32_ACE,
            Win32_ActionCheck,
            Win32_AllocatedResource,
            Win32_ApplicationCommandLine,
            Win32_ApplicationService,
            Win32_AssociatedBattery,
            Win32_AssociatedProcessorMemory,
            Win32_BaseBoard,
            Win32_BaseService,
            Win32_Battery,
            Win32_Binary,
            Win32_BindImageAction,
            Win32_BIOS,
            Win32_BootConfiguration,
            Win32_Bus,
            Win32_CacheMemory,
            Win32_CDROMDrive,
            Win32_CheckCheck,
            Win32_CIMLogicalDeviceCIMDataFile,
            Win32_ClassicCOMApplicationClasses,
            Win32_ClassicCOMClass,
            Win32_ClassicCOMClassSetting,
            Win32_ClassicCOMClassSettings,
            Win32_ClassInfoAction,
            Win32_ClientApplicationSetting,
            Win32_CodecFile,
            Win32_COMApplication,
            Win32_COMApplicationClasses,
            Win32_COMApplicationSettings,
            Win32_COMClass,
            Win32_ComClassAutoEmulator,
            Win32_ComClassEmulator,
            Win32_CommandLineAccess,
            Win32_ComponentCategory,
            Win32_ComputerSystem,
            Win32_ComputerSystemProcessor,
            Win32_ComputerSystemProduct,
            Win32_COMSetting,
            Win32_Condition,
            Win32_CreateFolderAction,
            Win32_CurrentProbe,
            Win32_DCOMApplication,
            Win32_DCOMApplicationAccessAllowedSetting,
            Win32_DCOMApplicationLaunchAllowedSetting,
            Win32_DCOMApplicationSetting,
            Win32_DependentService,
            Win32_Desktop,
            Win32_DesktopMonitor,
            Win32_DeviceBus,
            Win32_DeviceMemoryAddress,
            Win32_DeviceSettings,
            Win32_Directory,
            Win32_DirectorySpecification,
            Win32_DiskDrive,
            Win32_DiskDriveToDiskPartition,
            Win32_DiskPartition,
            Win32_DisplayConfiguration,
            Win32_DisplayControllerConfiguration,
            Win32_DMAChannel,
            Win32_DriverVXD,
            Win32_DuplicateFileAction,
            Win32_Environment,
            Win32_EnvironmentSpecification,
            Win32_ExtensionInfoAction,
            Win32_Fan,
            Win32_FileSpecification,
            Win32_FloppyController,
            Win32_FloppyDrive,
            Win32_FontInfoAction,
            Win32_Group,
            Win32_GroupUser,
            Win32_HeatPipe,
            Win32_IDEController,
            Win32_IDEControllerDevice,
            Win32_ImplementedCategory,
            Win32_InfraredDevice,
            Win32_IniFileSpecification,
            Win32_InstalledSoftwareElement,
            Win32_IRQResource,
            Win32_Keyboard,
            Win32_LaunchCondition,
            Win32_LoadOrderGroup,
            Win32_LoadOrderGroupServiceDependencies,
            Win32_LoadOrderGroupServiceMembers,
            Win32_LogicalDisk,
            Win32_LogicalDiskRootDirectory,
            Win32_LogicalDiskToPartition,
            Win32_LogicalFileAccess,
            Win32_LogicalFileAuditing,
            Win32_LogicalFileGroup,
            Win32_LogicalFileOwner,
            Win32_LogicalFileSecuritySetting,
            Win32_LogicalMemoryConfiguration,
            Win32_LogicalProgramGroup,
            Win32_LogicalProgramGroupDirectory,
            Win32_LogicalProgramGroupItem,
            Win32_LogicalProgramGroupItemDataFile,
            Win32_LogicalShareAccess,
            Win32_LogicalShareAuditing,
            Win32_LogicalShareSecuritySetting,
            Win32_ManagedSystemElementResource,
            Win32_MemoryArray,
            Win32_MemoryArrayLocation,
            Win32_MemoryDevice,
            Win32_MemoryDeviceArray,
            Win32_MemoryDeviceLocation,
            Win32_MethodParameterClass,
            Win32_MIMEInfoAction,
            Win32_MotherboardDevice,
            Win32_MoveFileAction,
            Win32_MSIResource,
            Win32_NetworkAdapter,
            Win32_NetworkAdapterConfiguration,
            Win32_NetworkAdapterSetting,
            Win32_NetworkClient,
            Win32_NetworkConnection,
            Win32_NetworkLoginProfile,
            Win32_NetworkProtocol,
            Win32_NTEventlogFile,
            Win32_NTLogEvent,
            Win32_NTLogEventComputer,
            Win32_NTLogEventLog,
            Win32_NTLogEventUser,
            Win32_ODBCAttribute,
            Win32_ODBCDataSourceAttribute,
            Win32_ODBCDataSourceSpecification,
            Win32_ODBCDriverAttribute,
            Win32_ODBCDriverSoftwareElement,
            Win32_ODBCDriverSpecification,
            Win32_ODBCSourceAttribute,
            Win32_ODBCTranslatorSpecification,
            Win32_OnBoardDevice,
            Win32_OperatingSystem,
            Win32_OperatingSystemQFE,
            Win32_OSRecoveryConfiguration,
            Win32_PageFile,
            Win32_PageFileElementSetting,
            Win32_PageFileSetting,
            Win32_PageFileUsage,
            Win32_ParallelPort,
            Win32_Patch,
            Win32_PatchFile,
            Win32_PatchPackage,
            Win32_PCMCIAController,
            Win32_Perf,
            Win32_PerfRawData,
            Win32_PerfRawData_ASP_ActiveServerPages,
            Win32_PerfRawData_ASPNET_114322_ASPNETAppsv114322,
            Win32_PerfRawData_ASPNET_114322_ASPNETv114322,
            Win32_PerfRawData_ASPNET_ASPNET,
            Win32_PerfRawData_ASPNET_ASPNETApplications,
            Win32_PerfRawData_IAS_IASAccountingClients,
            Win32_PerfRawData_IAS_IASAccountingServer,
            Win32_PerfRawData_IAS_IASAuthenticationClients,
            Win32_PerfRawData_IAS_IASAuthenticationServer,
            Win32_PerfRawData_InetInfo_InternetInformationServicesGlobal,
            Win32_PerfRawData_MSDTC_DistributedTransactionCoordinator,
            Win32_PerfRawData_MSFTPSVC_FTPService,
            Win32_PerfRawData_MSSQLSERVER_SQLServerAccessMethods,
            Win32_PerfRawData_MSSQLSERVER_SQLServerBackupDevice,
            Win32_PerfRawData_MSSQLSERVER_SQLServerBufferManager,
            Win32_PerfRawData_MSSQLSERVER_SQLServerBufferPartition,
            Win32_PerfRawData_MSSQLSERVER_SQLServerCacheManager,
            Win32_PerfRawData_MSSQLSERVER_SQLServerDatabases,
            Win32_PerfRawData_MSSQLSERVER_SQLServerGeneralStatistics,
            Win32_PerfRawData_MSSQLSERVER_SQLServerLatches,
            Win32_PerfRawData_MSSQLSERVER_SQLServerLocks,
            Win32_PerfRawData_MSSQLSERVER_SQLServerMemoryManager,
            Win32_PerfRawData_MSSQLSERVER_SQLServerReplicationAgents,
            Win32_PerfRawData_MSSQLSERVER_SQLServerReplicationDist,
            Win32_PerfRawData_MSSQLSERVER_SQLServerReplicationLogreader,
            Win32_PerfRawData_MSSQLSERVER_SQLServerReplicationMerge,
            Win32_PerfRawData_MSSQLSERVER_SQLServerReplicationSnapshot,
            Win32_PerfRawData_MSSQLSERVER_SQLServerSQLStatistics,
            Win32_PerfRawData_MSSQLSERVER_SQLServerUserSettable,
            Win32_PerfRawData_NETFramework_NETCLRExceptions,
            Win32_PerfRawData_NETFramework_NETCLRInterop,
            Win32_PerfRawData_NETFramework_NETCLRJit,
            Win32_PerfRawData_NETFramework_NETCLRLoading,
            Win32_PerfRawData_NETFramework_NETCLRLocksAndThreads,
            Win32_PerfRawData_NETFramework_NETCLRMemory,
            Win32_PerfRawData_NETFramework_NETCLRRemoting,
            Win32_PerfRawData_NETFramework_NETCLRSecurity,
            Win32_PerfRawData_Outlook_Outlook,
            Win32_PerfRawData_PerfDisk_PhysicalDisk,
            Win32_PerfRawData_PerfNet_Browser,
            Win32_PerfRawData_PerfNet_Redirector,
            Win32_PerfRawData_PerfNet_Server,
            Win32_PerfRawData_PerfNet_ServerWorkQueues,
            Win32_PerfRawData_PerfOS_Cache,
            Win32_PerfRawData_PerfOS_Memory,
            Win32_PerfRawData_PerfOS_Objects,
            Win32_PerfRawData_PerfOS_PagingFile,
            Win32_PerfRawData_PerfOS_Processor,
            Win32_PerfRawData_PerfOS_System,
            Win32_PerfRawData_PerfProc_FullImage_Costly,
            Win32_PerfRawData_PerfProc_Image_Costly,
            Win32_PerfRawData_PerfProc_JobObject,
            Win32_PerfRawData_PerfProc_JobObjectDetails,
            Win32_PerfRawData_PerfProc_Process,
            Win32_PerfRawData_PerfProc_ProcessAddressSpace_Costly,
            Win32_PerfRawData_PerfProc_Thread,
            Win32_PerfRawData_PerfProc_ThreadDetails_Costly,
            Win32_PerfRawData_RemoteAccess_RASPort,
            Win32_PerfRawData_RemoteAccess_RASTotal,
            Win32_PerfRawData_RSVP_ACSPerRSVPService,
            Win32_PerfRawData_Spooler_PrintQueue,
            Win32_PerfRawData_TapiSrv_Telephony,
            Win32_PerfRawData_Tcpip_ICMP,
            Win32_PerfRawData_Tcpip_IP,
            Win32_PerfRawData_Tcpip_NBTConnection,
            Win32_PerfRawData_Tcpip_NetworkInterface,
            Win32_PerfRawData_Tcpip_TCP,
            Win32_PerfRawData_Tcpip_UDP,
            Win32_PerfRawData_W3SVC_WebService,
            Win32_PhysicalMemory,
            Win32_PhysicalMemoryArray,
            Win32_PhysicalMemoryLocation,
            Win32_PNPAllocatedResource,
            Win32_PnPDevice,
            Win32_PnPEntity,
            Win32_PointingDevice,
            Win32_PortableBattery,
            Win32_PortConnector,
            Win32_PortResource,
            Win32_POTSModem,
            Win32_POTSModemToSerialPort,
            Win32_PowerManagementEvent,
            Win32_Printer,
            Win32_PrinterConfiguration,
            Win32_PrinterController,
            Win32_PrinterDriverDll,
            Win32_PrinterSetting,
            Win32_PrinterShare,
            Win32_PrintJob,
            Win32_PrivilegesStatus,
            Win32_Process,
            Win32_Processor,
            Win32_ProcessStartup,
            Win32_Product,
            Win32_ProductCheck,
            Win32_ProductResource,
            Win32_ProductSoftwareFeatures,
            Win32_ProgIDSpecification,
            Win32_ProgramGroup,
            Win32_ProgramGroupContents,
            Win32_ProgramGroupOrItem,
            Win32_Property,
            Win32_ProtocolBinding,
            Win32_PublishComponentAction,
            Win32_QuickFixEngineering,
            Win32_Refrigeration,
            Win32_Registry,
            Win32_RegistryAction,
            Win32_RemoveFileAction,
            Win32_RemoveIniAction,
            Win32_ReserveCost,
            Win32_ScheduledJob,
            Win32_SCSIController,
            Win32_SCSIControllerDevice,
            Win32_SecurityDescriptor,
            Win32_SecuritySetting,
            Win32_SecuritySettingAccess,
            Win32_SecuritySettingAuditing,
            Win32_SecuritySettingGroup,
            Win32_SecuritySettingOfLogicalFile,
            Win32_SecuritySettingOfLogicalShare,
            Win32_SecuritySettingOfObject,
            Win32_SecuritySettingOwner,
            Win32_SelfRegModuleAction,
            Win32_SerialPort,
            Win32_SerialPortConfiguration,
            Win32_SerialPortSetting,
            Win32_Service,
            Win32_ServiceControl,
            Win32_ServiceSpecification,
            Win32_ServiceSpecificationService,
            Win32_SettingCheck,
            Win32_Share,
            Win32_ShareToDirectory,
            Win32_ShortcutAction,
            Win32_ShortcutFile,
            Win32_ShortcutSAP,
            Win32_SID,
            Win32_SMBIOSMemory,
            Win32_SoftwareElement,
            Win32_SoftwareElementAction,
            Win32_SoftwareElementCheck,
            Win32_SoftwareElementCondition,
            Win32_SoftwareElementResource,
            Win32_SoftwareFeature,
            Win32_SoftwareFeatureAction,
            Win32_SoftwareFeatureCheck,
            Win32_SoftwareFeatureParent,
            Win32_SoftwareFeatureSoftwareElements,
            Win32_SoundDevice,
            Win32_StartupCommand,
            Win32_SubDirectory,
            Win32_SystemAccount,
            Win32_SystemBIOS,
            Win32_SystemBootConfiguration,
            Win32_SystemDesktop,
            Win32_SystemDevices,
            Win32_SystemDriver,
            Win32_SystemDriverPNPEntity,
            Win32_SystemEnclosure,
            Win32_SystemLoadOrderGroups,
            Win32_SystemLogicalMemoryConfiguration,
            Win32_SystemMemoryResource,
            Win32_SystemNetworkConnections,
            Win32_SystemOperatingSystem,
            Win32_SystemPartitions,
            Win32_SystemProcesses,
            Win32_SystemProgramGroups,
            Win32_SystemResources,
            Win32_SystemServices,
            Win32_SystemSetting,
            Win32_SystemSlot,
            Win32_SystemSystemDriver,
            Win32_SystemTimeZone,
            Win32_SystemUsers,
            Win32_TapeDrive,
            Win32_TemperatureProbe,
            Win32_Thread,
            Win32_TimeZone,
            Win32_Trustee,
            Win32_TypeLibraryAction,
            Win32_UninterruptiblePowerSupply,
            Win32_USBController,
            Win32_USBControllerDevice,
            Win32_UserAccount,
            Win32_UserDesktop,
            Win32_VideoConfiguration,
            Win32_VideoController,
            Win32_VideoSettings,
            Win32_VoltageProbe,
            Win32_WMIElementSetting,
            Win32_WMISetting
        }

        #endregion

        #region Construction

        /// <summary>
        /// Private so that objects come only from the Instance property, which keeps one shared
        /// object and with it the shared _files list.
        /// </summary>
        private SystemInformationCollector()
        {
        }

        #endregion

        #region Overridden Methods

        #region ToString

        /// <summary>
        /// Generates string with all information
        /// </summary>
        /// <returns>String with information</returns>
        public override string ToString()
        {
            // Report order is fixed: OS, processor and disks from WMI, Microsoft software,
            // Internet Explorer, Outlook add-ins, loaded assemblies, entry assembly references,
            // then the Ralrilor block.
            StringBuilder s = new StringBuilder();

            // Each WMI section gets DontInsertNull set to true, so properties with a null or empty
            // value appear as a bare property name with no placeholder text.
            s.AppendFormat(Environment.NewLine + "{0}",
                            Instance.GetWMISystemInfo(WmiCommands.Win32_OperatingSystem.ToString(),
                                                      true));
            s.AppendFormat(Environment.NewLine + "{0}",
                            Instance.GetWMISystemInfo(WmiCommands.Win32_Processor.ToString(),
                                                      true));
            s.AppendFormat(Environment.NewLine + "{0}",
                            Instance.GetWMISystemInfo(WmiCommands.Win32_LogicalDisk.ToString(),
                                                     true));
            s.AppendLine();

            s.AppendFormat(Environment.NewLine + "[***** {0} *****]", "Microsoft Software");
            s.AppendLine();
            // The "Microsoft" filter keeps every Uninstall entry whose Publisher value contains
            // that word, ignoring case; each entry becomes one tab-separated line of name and
            // version.
            foreach (Software info in Instance.GetInstalledsoftware("Microsoft"))
            {
                s.AppendFormat(Environment.NewLine + "{0}\t{1}", info.Name, info.VerInfo);
            }

            // Internet Explorer is read from its own registry key rather than from the Uninstall
            // list, and is appended as one more line of the Microsoft section without a header of
            // its own.
            Software ie = GetInternetExplorer();
            s.AppendFormat(Environment.NewLine + "{0}\t{1}", ie.Publisher + ie.Name, ie.VerInfo);

            s.AppendLine();
            s.AppendFormat(Environment.NewLine + "[***** {0} *****]", "Installed Addins for Microsoft Outlook");
            s.AppendLine();
            // Each add-in becomes one tab-separated line; when the current user has no Outlook
            // Addins key the list is empty and only the section header appears.
            foreach (Software app in Instance.GetOutlookAddins())
            {
                s.AppendFormat(Environment.NewLine + "{0}\t{1}", app.Name, app.Publisher);
            }

            s.AppendLine();
            s.AppendFormat(Environment.NewLine + "[***** {0} *****]", "Get All using Assemblies");
            s.AppendLine();
            // AllAssembliesInfo ends each assembly block with a line break, which is why the
            // entry-assembly header that follows is appended without a leading newline.
            s.AppendLine(AllAssembliesInfo);


            // GetEntryAssembly can return null when there is no managed entry point, and then the
            // entry-assembly references section is left out entirely.
            var ass = Assembly.GetEntryAssembly();
            if(ass != null)
            {
                s.AppendFormat("[***** {0} {1} *****]", ass.GetName().Name, "references");
                s.AppendLine();
                foreach (AssemblyName refAss in ass.GetReferencedAssemblies())
                {
                    s.AppendFormat(Environment.NewLine + "{0}\t{1}",
                                    refAss.Name,
                                    refAss.Version);
                }
            }
            

            // The Ralrilor block reads the Uninstall key twice, once here and once through
            // RalrilorProductsInfo.
            RalrilorToString(s);

            return s.ToString();
        }

        #endregion

        #region Assemblies

        /// <summary>
        /// Gets all assemblies info from current domain
        /// </summary>
        public string AllAssembliesInfo
        {
            get
            {
                // Each loaded assembly gives a name-and-version line, followed by one tab-indented
                // line per assembly it references and a blank line; references come from metadata,
                // so they are listed even when the referenced assembly is not loaded.
                StringBuilder s = new StringBuilder();

                //Gets all loaded assemblies from current domain
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

                foreach (Assembly ass in assemblies)
                {

                    s.AppendFormat(Environment.NewLine + "{0}\t{1}",
                                    ass.GetName().Name,
                                    ass.GetName().Version
                                    );

                    foreach (AssemblyName refAss in ass.GetReferencedAssemblies())
                    {
                        s.AppendFormat(Environment.NewLine + "\t{0}\t{1}",
                                        refAss.Name,
                                        refAss.Version);
                    }
                    s.AppendLine();
                }

                return s.ToString();
            }
        }

        /// <summary>
        /// Gets all referensed assembly info experienced from current domain
        /// </summary>
        public string ReferensedAssembliesInfo
        {
            get
            {
                // Each kept assembly becomes one line prefixed with four tabs, in "Name,
                // Version=x" form.
                StringBuilder sb = new StringBuilder();

                //Gets all loaded assemblies from current domain
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

                foreach (Assembly assembly in assemblies)
                {
                    // Exclusion is by name prefix and case-sensitive, so "System.Xml" and
                    // "Microsoft.CSharp" are dropped while "Ralrilor.Digest" and "mscorlib" are
                    // kept.
                    if (!assembly.GetName().Name.StartsWith("System") &&
                        !assembly.GetName().Name.StartsWith("Microsoft"))
                        sb.AppendLine(
                            string.Format("\t\t\t\t{0}, Version={1}",
                                          assembly.GetName().Name,
                                          assembly.GetName().Version
                                ));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets LibraryInfo of the loaded assembly with the specified name
        /// </summary>
        /// <param name="name">major name of assembly</param>
        /// <returns>Information about specified assembly</returns>
        public LibraryInfo GetLibraryInfo(string name)
        {
            //Gets all loaded assemblies from current domain
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

            // Only assemblies already loaded into the current AppDomain can be found; the first
            // one whose simple name equals the argument exactly, case included, is returned.
            foreach (Assembly assembly in assemblies)
            {
                if (assembly.GetName().Name == name)
                    return new LibraryInfo(
                        assembly.GetName().Name,
                        assembly.GetName().Version.ToString());
            }
            // When no loaded assembly matches, a LibraryInfo built from an empty name is returned
            // instead of null, so callers of this method get an object in both cases.
            return new LibraryInfo(string.Empty);
        }

        #endregion

        #region RalriLor Product Information

        /// <summary>
        /// Appends the Ralrilor section to the caller's builder: first the Uninstall entries whose
        /// publisher contains "Ralrilor", then, for each product, its libraries, plugins and other
        /// files, and finally the GAC libraries. A subsection header is written only when its list
        /// has entries, so an empty list leaves no trace in the report.
        /// </summary>
        private void RalrilorToString(StringBuilder sb)
        {
            sb.AppendFormat(Environment.NewLine + "[***** {0} *****]", "Ralrilor Software");
            sb.AppendLine();
            foreach (Software info in Instance.GetInstalledsoftware("Ralrilor"))
            {
                sb.AppendFormat(Environment.NewLine + "{0}\t{1}", info.Name, info.VerInfo);
            }


            // The property builds a fresh RalrilorInformation on every read, so it is taken once
            // into a local and reused for both the products loop and the GAC loop.
            RalrilorInformation ralrilorInfo = RalrilorProductsInfo;

            foreach (var product in ralrilorInfo.Products)
            {
                // Headers are tagged with the product key, so a product keyed "X" yields "[***** X
                // [Libraries] *****]" followed by one name-and-version line per library.
                if (product.Value.Libraries.Count > 0)
                {
                    sb.AppendFormat(Environment.NewLine + "[***** {0} *****]", product.Key + " [Libraries]");
                    sb.AppendLine();
                    foreach (LibraryInfo library in product.Value.Libraries)
                    {
                        sb.AppendFormat(Environment.NewLine + "{0}\t{1}", library.Name, library.Version);
                        sb.AppendLine();
                    }
                }

                if (product.Value.Plugins.Count > 0)
                {
                    sb.AppendFormat(Environment.NewLine + "[***** {0} *****]", product.Key + " [Plugins]");
                    sb.AppendLine();
                    foreach (LibraryInfo library in product.Value.Plugins)
                    {
                        sb.AppendFormat(Environment.NewLine + "{0}\t{1}", library.Name, library.Version);
                        sb.AppendLine();
                    }
                }

                if (product.Value.OtherFiles.Count > 0)
                {
                    sb.AppendFormat(Environment.NewLine + "[***** {0} *****]", product.Key + " [OtherFiles]");
                    sb.AppendLine();
                    foreach (FileInfo fileInfo in product.Value.OtherFiles)
                    {
                        // Other files are listed by file name, size in bytes and creation time,
                        // with the time formatted by the current culture because no format
                        // provider is given.
                        sb.AppendFormat(Environment.NewLine + "{0}\t{1}\t{2}", fileInfo.Name, fileInfo.Length, fileInfo.CreationTime);
                        sb.AppendLine();
                    }
                }
            }

            // GAC libraries are listed once, after all products, under a single shared header
            // rather than per product.
            if (ralrilorInfo.GAC.Count > 0)
            {
                sb.AppendFormat(Environment.NewLine + "[***** {0} *****]", "Ralrilor Libraries [GAC]");
                sb.AppendLine();
                foreach (LibraryInfo library in ralrilorInfo.GAC)
                {
                    sb.AppendFormat(Environment.NewLine + "{0}\t{1}", library.Name, library.Version);
                    sb.AppendLine();
                }
            }
        }

        #endregion

        #endregion

        #region Public availabe objects

        /// <summary>
        /// Gets Instance of SystemInformationCollector
        /// </summary>
        public static SystemInformationCollector Instance
        {
            get
            {
                // Created on first read with a plain null check and no lock; every later read
                // returns the same object.
                if (_infoCollector != null)
                    return _infoCollector;

                _infoCollector = new SystemInformationCollector();
                return _infoCollector;
            }
        }

        /// <summary>
        /// Gets information about Internet Explorer
        /// </summary>
        public Software InternetExplorer
        {
            get
            {
                // Nothing is cached: each read opens the Internet Explorer registry key again.
                return GetInternetExplorer();
            }
        }

        /// <summary>
        /// Gets Addins for Outlook
        /// </summary>
        public List<Software> AddinsForOutlook
        {
            get
            {
                // Each read builds a new list from the current user's registry, so a caller can
                // change the returned list without affecting later reads.
                return GetOutlookAddins();
            }
        }

        /// <summary>
        /// Gets Ralrilor products information
        /// </summary>
        public RalrilorInformation RalrilorProductsInfo
        {
            get
            {
                // A new RalrilorInformation is built and the registry is read again on every access
                // to this property.
                return new RalrilorInformation(GetInstalledsoftware("Ralrilor"));
            }
        }

        #endregion

        #region Private objects

        #region Files

        readonly List<string> _files = new List<string>();

        /// <summary>
        /// Gets Files in specified folder
        /// </summary>
        /// <param name="currentFolder">Source folder to be search</param>
        /// <returns></returns>
        public List<string> GetFilesInfo(string currentFolder)
        {
            // Both overloads fill the same shared list and return a copy of it, so a later call
            // leaves the list a caller got before as it was; concurrent calls interfere.
            _files.Clear();
            // The "*.*" pattern matches every file, including files without an extension.
            getFilesInfo(currentFolder, "*.*");

            return new List<string>(_files);
        }

        /// <summary>
        /// Gets Files in specified folder, and specified file extension
        /// </summary>
        /// <param name="currentFolder">Source folder to be search</param>
        /// <param name="SearchPattern">Search pattern in following format [filename, etc *.dll]</param>
        /// <returns></returns>
        public List<string> GetFilesInfo(string currentFolder, string SearchPattern)
        {
            _files.Clear();
            getFilesInfo(currentFolder, SearchPattern);

            return new List<string>(_files);
        }

        /// <summary>
        /// Walks the tree depth-first and adds subfolder files before the folder's own files, so
        /// for C:\a holding x.txt and a subfolder b holding y.txt the list is C:\a\b\y.txt, then
        /// C:\a\x.txt. Subfolders are always entered whatever the pattern; the pattern filters file
        /// names only.
        /// </summary>
        private void getFilesInfo(string currentFolder, string SearchPattern)
        {
            // An exception, such as a missing or unreadable folder, ends the walk of that folder
            // only: files already added from its subfolders stay in _files, and the caller's walk
            // of sibling folders continues.
            try
            {

                DirectoryInfo di = new DirectoryInfo(currentFolder);

                DirectoryInfo[] subDirectories = di.GetDirectories("*", SearchOption.TopDirectoryOnly);

                foreach (DirectoryInfo subDirectory in subDirectories)
                {
                    getFilesInfo(subDirectory.FullName, SearchPattern);
                }

                // GetFiles without a SearchOption looks only in this folder; deeper levels were
                // already covered by the recursion above.
                string[] files = Directory.GetFiles(currentFolder, SearchPattern);
                foreach (string file in files)
                {
                    _files.Add(file);
                }
            }
            catch { }
        }

        #endregion

        #region Extract information using WMI commands

        /// <summary>
        /// Extract system info from WMI
        /// </summary>
        /// <param name="Key">Key value according to WmiCommands</param>
        /// <param name="DontInsertNull">Insert null if no information is available or don´t include in list</param>
        /// <returns></returns>
        public string GetWMISystemInfo(string Key, bool DontInsertNull)
        {
            StringBuilder s = new StringBuilder();

            // The key is concatenated straight into the WQL text, so it must be a bare class name
            // such as a WmiCommands member; building the searcher does not run the query, which
            // first happens in Get inside the try.
            ManagementObjectSearcher search = new ManagementObjectSearcher("select * from " + Key);

            try
            {
                // Each returned instance gets a bracketed header followed by one line per
                // property, holding the name, a tab and the value.
                foreach (ManagementObject obj in search.Get())
                {
                    // An instance whose class has no Name property, or whose Name is null, lands
                    // in the catch and is headed by the object's own string form instead.
                    try
                    {
                        s.AppendFormat(Environment.NewLine + "[***** {0} *****]" + Environment.NewLine,
                                       obj["Name"].ToString());
                    }
                    catch
                    {
                        s.AppendFormat(Environment.NewLine + "[***** {0} *****]" + Environment.NewLine, obj);
                    }

                    // An instance with no properties appends the placeholder and returns at once,
                    // so instances after it in the result are not written.
                    if (obj.Properties.Count <= 0)
                    {
                        s.AppendLine(Environment.NewLine + "No Information Available");
                        return s.ToString();
                    }

                    foreach (PropertyData info in obj.Properties)
                    {
                        s.AppendFormat(Environment.NewLine + "{0}", info.Name);

                        // Null values and values whose text is empty are treated alike: "No
                        // Information available" is written only when DontInsertNull is false;
                        // otherwise the line holds just the property name.
                        if (info.Value != null && info.Value.ToString() != "")
                        {
                            // Dispatch is on the runtime type name; the two array cases join the
                            // items with a trailing space, so a UInt16[] of {3, 4} prints as "3 4
                            // " and a string[] of {"a", "b"} as "a b ".
                            switch (info.Value.GetType().ToString())
                            {
                                case "System.String[]":

                                    string[] stringArray = (string[])info.Value;
                                    string strStringResult = "";
                                    foreach (string stringData in stringArray)
                                        strStringResult += stringData + " ";

                                    s.AppendFormat("\t{0}", strStringResult);
                                    break;

                                case "System.UInt16[]":

                                    ushort[] shortArray = (ushort[])info.Value;
                                    string strArrayResult = "";
                                    foreach (ushort shortData in shortArray)
                                        strArrayResult += shortData.ToString() + " ";

                                    s.AppendFormat("\t{0}", strArrayResult);
                                    break;

                                default:
                                    s.AppendFormat("\t {0}", info.Value.ToString());
                                    break;
                            }
                        }
                        else if (!DontInsertNull)
                            s.AppendFormat("\t {0}", "No Information available");
                    }
                    s.AppendLine();
                }
                return s.ToString();
            }
            catch
            {
                // Where WMI is missing (Mono) the section says so.
                s.AppendFormat(Environment.NewLine + "[***** {0} *****]" + Environment.NewLine + "No Information Available" + Environment.NewLine, Key);
                return s.ToString();
            }
        }

        #endregion

        #region Registry

        /// <summary>
        /// Gets information about specified regkey from specified registry root-folder
        /// </summary>
        /// <param name="hive">Selected registry root folder</param>
        /// <param name="KeyName">Registry sub locations</param>
        /// <returns>string containing regkeys and information about keys</returns>
        public string GetRegistryExport(RegistryHive hive, string KeyName)
        {
            // Returns the text that ExportRegistryTree builds; when the starting key does not
            // exist nothing is appended and the result is an empty string rather than null.
            try
            {
                string registryResult = "";

                ExportRegistryTree(hive, KeyName, ref registryResult);

                return registryResult;

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the key in a .reg-like layout: the full key name in brackets, then one
        /// "name"="value" line per value, then each subkey the same way, depth-first. The text
        /// grows through the ref string, so output from keys handled before a failure is kept when
        /// a later key fails.
        /// </summary>
        private void ExportRegistryTree(RegistryHive hive, string KeyName, ref string registryResult)
        {
            try
            {

                // OpenSubKey opens the key read-only and returns null when the path does not exist
                // under the chosen root.
                RegistryKey regKey = null;
                //  Get registry key
                switch (hive)
                {

                    case Microsoft.Win32.RegistryHive.ClassesRoot:
                        regKey = Registry.ClassesRoot.OpenSubKey(KeyName);
                        break;

                    case Microsoft.Win32.RegistryHive.CurrentConfig:
                        regKey = Registry.CurrentConfig.OpenSubKey(KeyName);
                        break;

                    case Microsoft.Win32.RegistryHive.CurrentUser:
                        regKey = Registry.CurrentUser.OpenSubKey(KeyName);
                        break;

                    case Microsoft.Win32.RegistryHive.DynData:
                        regKey = Registry.DynData.OpenSubKey(KeyName);
                        break;

                    case Microsoft.Win32.RegistryHive.LocalMachine:
                        regKey = Registry.LocalMachine.OpenSubKey(KeyName);
                        break;

                    case Microsoft.Win32.RegistryHive.PerformanceData:
                        regKey = Registry.PerformanceData.OpenSubKey(KeyName);
                        break;

                    case Microsoft.Win32.RegistryHive.Users:
                        regKey = Registry.Users.OpenSubKey(KeyName);
                        break;

                }
                //  make sure the key is real
                if (regKey != null)
                {

                    //  get a list of the values under this key
                    string[] ValueList = regKey.GetValueNames();

                    //  display the values, if any
                    registryResult = registryResult + "[" + regKey.Name + "]";
                    registryResult = registryResult + Environment.NewLine;

                    // Values are written in the order GetValueNames returns them; each value is
                    // fetched again inside the switch to get its typed form.
                    foreach (string StrVal in ValueList)
                    {
                        string outVal = "";
                        switch (regKey.GetValue(StrVal).GetType().ToString())
                        {
                            case "System.String[]":

                                string[] stringArray = (string[])regKey.GetValue(StrVal);
                                string strStringResult = "";
                                foreach (string stringData in stringArray)
                                    strStringResult += stringData + " ";

                                outVal = strStringResult;
                                break;

                            case "System.UInt16[]":

                                ushort[] shortArray = (ushort[])regKey.GetValue(StrVal);
                                string strArrayResult = "";
                                foreach (ushort shortData in shortArray)
                                    strArrayResult += shortData.ToString() + " ";

                                outVal = strArrayResult;
                                break;

                            case "System.Byte[]":
                                // Binary values print as hyphen-separated hex pairs, so bytes
                                // {0x01, 0xAB} become "01-AB".
                                outVal = BitConverter.ToString((byte[])regKey.GetValue(StrVal));
                                break;

                            default:
                                outVal = regKey.GetValue(StrVal).ToString();
                                break;
                        }

                        // An empty value name denotes the key's default value, which .reg syntax
                        // writes as @ rather than as a quoted name.
                        if (StrVal.Length > 0)
                            registryResult = registryResult + string.Format("\"{0}\"=\"{1}\"", StrVal, outVal);
                        else
                            registryResult = registryResult + string.Format("@=\"{0}\"", outVal);

                        registryResult = registryResult + Environment.NewLine;
                    }

                    //  recurse through sub keys
                    foreach (string SubKeyName in regKey.GetSubKeyNames())
                    {
                        // Subkey paths are rebuilt from the original KeyName and opened again from
                        // the hive root, so each level opens its own key rather than reusing the
                        // parent's handle.
                        ExportRegistryTree(hive, KeyName + "\\" + SubKeyName, ref registryResult);
                    }
                }
                regKey.Close();
            }
            catch
            {

            }
        }

        #endregion

        #region Software

        /// <summary>
        /// Reads only the current user's Outlook Addins key. Each subkey becomes one entry built
        /// from its FriendlyName and Description values; a missing value comes back as "unknown"
        /// from GetRegValue rather than dropping the entry. With no such key the list is empty.
        /// </summary>
        private List<Software> GetOutlookAddins()
        {
            List<Software> addins = new List<Software>();

            string outlookKeyName = @"Software\Microsoft\Office\Outlook\Addins";
            #region Find all keys from Software\Microsoft\Office\Outlook\Addins
            using (RegistryKey outlookKey = Registry.CurrentUser.OpenSubKey(outlookKeyName))
            {
                if (outlookKey != null)
                {
                    foreach (string subKeyName in outlookKey.GetSubKeyNames())
                    {
                        // If the subkey cannot be opened, addinKey is null and GetRegValue turns
                        // both reads into "unknown"; a using block with a null resource is
                        // allowed.
                        using (RegistryKey addinKey = outlookKey.OpenSubKey(subKeyName))
                        {
                            try
                            {
                                string name = GetRegValue(addinKey, "FriendlyName");
                                string description = GetRegValue(addinKey, "Description");
                                addins.Add(new Software(name, description));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            #endregion

            return addins;
        }

        /// <summary>
        /// Gets installed software from local computer
        /// </summary>
        /// <param name="FromPublisher">Specific publisher</param>
        /// <returns>List of Software</returns>
        public List<Software> GetInstalledsoftware(string FromPublisher)
        {
            // Filters by publisher only; a null or empty publisher returns every entry.
            return Getinstalledsoftware(FromPublisher, null, false);
        }

        /// <summary>
        /// Get all installed software
        /// </summary>
        /// <returns>List of Software</returns>
        public List<Software> GetInstalledsoftware()
        {
            return Getinstalledsoftware(null, null, false);
        }

        /// <summary>
        /// Gets installed software from local computer
        /// </summary>
        /// <param name="Publisher">Specific publisher</param>
        /// <param name="AppName">Specific application name</param>
        /// <returns>List of Software</returns>
        public List<Software> GetInstalledsoftware(string Publisher, string AppName)
        {
            // Both filters apply. The name test is a case-insensitive substring match on
            // DisplayName, so an empty AppName keeps every entry of the publisher, while a null
            // AppName makes IndexOf throw inside the per-entry catch and leaves the list empty.
            return Getinstalledsoftware(Publisher, AppName, true);
        }

        /// <summary>
        /// Scans each subkey of the machine Uninstall key in the order the registry returns them.
        /// It keeps the entries that pass the publisher filter and, when OnlySettedApplication is
        /// true, the name filter, and records display name, install location, version and publisher
        /// for each. Missing values come through as "unknown"; an entry whose read fails in any
        /// other way is skipped silently.
        /// </summary>
        private List<Software> Getinstalledsoftware(string Publisher, string AppName, bool OnlySettedApplication)
        {
            List<Software> software = new List<Software>();

            string regUninstall =
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

            #region Find all keys from HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall

            using (var winUninstall = Registry.LocalMachine.OpenSubKey(regUninstall))
            {
                // OpenSubKey returns null when the Uninstall key is missing (as under Mono); the
                // list is then empty. The per-entry try only covers single subkeys.
                foreach (string subKeyName in winUninstall == null ? new string[0] : winUninstall.GetSubKeyNames())
                {
                    using (RegistryKey subKey = winUninstall.OpenSubKey(subKeyName))
                    {
                        try
                        {
                            string pubVal = GetRegValue(subKey, SoftwareInfo.Publisher);

                            bool valExists = false;
                            // With a publisher filter, matching is a case-insensitive substring
                            // test, so "Ralrilor" also matches a publisher value such as "Ralrilor
                            // Ltd". A key without a Publisher value yields "unknown" and passes
                            // only when the filter is empty or a substring of that word.
                            if (!string.IsNullOrEmpty(Publisher) &&
                                pubVal.IndexOf(Publisher, 0, StringComparison.OrdinalIgnoreCase) >= 0)

                            {
                                valExists = true;
                            }
                            else if (string.IsNullOrEmpty(Publisher))
                            {
                                valExists = true;
                            }

                            if (valExists)
                            {
                                string displayName = GetRegValue(subKey, SoftwareInfo.DisplayName);
                                string installLocation = GetRegValue(subKey, SoftwareInfo.InstallLocation);

                                // The literal "unknown" is the marker GetRegValue returns for a
                                // missing value, so an entry without InstallLocation falls back to
                                // its DisplayIcon path.
                                if (installLocation.Equals("unknown"))
                                {
                                    installLocation = GetRegValue(subKey, SoftwareInfo.DisplayIcon);

                                    // An icon index after an existing file ("app.exe,0") is cut
                                    // off; a value that names no existing file is kept unchanged as
                                    // the install location.
                                    int iconIndex = installLocation.LastIndexOf(',');
                                    if (iconIndex > 0 && File.Exists(installLocation.Substring(0, iconIndex)))
                                        installLocation = installLocation.Substring(0, iconIndex);
                                    // An icon path naming an existing file is reduced to its
                                    // folder, so "C:\App\app.exe,0" becomes "C:\App\app.exe" above
                                    // and then "C:\App" here.
                                    if (!installLocation.Equals("unknown") && File.Exists(installLocation))
                                        installLocation = Path.GetDirectoryName(installLocation);
                                }


                                string installVersion = GetRegValue(subKey, SoftwareInfo.DisplayVersion);


                                if (OnlySettedApplication)
                                {
                                    if (displayName.IndexOf(AppName, 0, StringComparison.OrdinalIgnoreCase) >= 0)
                                    {
                                        software.Add(new Software(displayName, installLocation, installVersion, pubVal));
                                    }
                                }
                                else
                                {
                                    software.Add(new Software(displayName, installLocation, installVersion, pubVal));
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            #endregion

            return software;
        }

        /// <summary>
        /// Reads Version and Build from the machine's Internet Explorer key. If the key is absent,
        /// regKey is null and GetRegValue returns "unknown" for both, so the try path also yields
        /// "unknown" values, just as the catch does.
        /// </summary>
        private Software GetInternetExplorer()
        {
            string ieKeyName = @"SOFTWARE\Microsoft\Internet Explorer";
            string build = "", version;

            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(ieKeyName))
            {

                try
                {
                    version = GetRegValue(regKey, SoftwareInfo.Version);
                    build = GetRegValue(regKey, SoftwareInfo.Build);

                    return new Software("Internet Explorer", build, version, "Microsoft");
                }
                catch
                {
                    return new Software("Internet Explorer", "unknown", "unknown", "Microsoft");
                }
            }
        }

        /// <summary>
        /// Converts the enum member to its name, so SoftwareInfo.DisplayName reads the value called
        /// "DisplayName".
        /// </summary>
        private string GetRegValue(RegistryKey regKey, SoftwareInfo info)
        {
            return GetRegValue(regKey, info.ToString());
        }

        /// <summary>
        /// Every failure maps to "unknown": a null key, a missing value (GetValue returns null and
        /// ToString then throws) or a read error. A stored value whose text is literally "unknown"
        /// cannot be told apart from a missing one, and a non-string value comes back as its
        /// ToString text, so a DWORD becomes decimal digits.
        /// </summary>
        private string GetRegValue(RegistryKey regKey, string info)
        {
            try
            {
                return regKey.GetValue(info).ToString();
            }
            catch
            {
                return "unknown";
            }
        }


        #endregion

        #endregion



    }
}
