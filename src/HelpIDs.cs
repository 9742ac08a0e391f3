/*
 * Holds the help topic paths that callers give to CHelp.ShowHelpFile as its FileID. That method
 * passes them to Help.ShowHelp with HelpNavigator.Topic, and the viewer opens the named page
 * inside the compiled help file. Each value is a const string naming an .htm page relative to the
 * root of that file. The pages are grouped by folder: Gui for ribbon tabs and controls,
 * DialogBoxes for dialogs, and Licensing, Descriptions and Using for general pages. The class
 * holds no state. Several names point to the same page, so editing one path can change the help
 * that more than one dialog shows.
 */
using System;

namespace Keysight.Wfe.Common
{
    public class HelpIDs
    {
        /// <summary>
        /// Does no work; every member is a constant and is read as HelpIDs.NAME without an
        /// instance.
        /// </summary>
        public HelpIDs()
        {

        }
        
        /// <summary>
        /// The bare help file name. CHelp builds its own path, putting a language code in front of
        /// this same name inside a Help folder next to the executable.
        /// </summary>
        public const string HELP_FILE_PATH = "DesktopWFEHelp.chm";
        
        #region User Interface Help
        /// <summary>
        /// Each path starts with '/' and must match a page name stored in the help file exactly,
        /// including underscores and punctuation. A page that is not found is reported by the help
        /// viewer, not by this code.
        /// </summary>
        public const string HELP_COMMUNICATION_TAB = "/Gui/Instrument_Tab.htm";
        public const string HELP_EDIT_TAB = "/Gui/Edit_Tab.htm";
        public const string HELP_VIEW_TAB = "/Gui/View_Tab.htm";
        public const string HELP_WAVEFORM_TAB = "/Gui/Waveform_Tab.htm";
        public const string HELP_PRINT_PREVIEW_TAB = "/Gui/Print_Preview_Tab.htm";
        public const string HELP_ADD_INS_TAB = "/Gui/Add_Ins_Tab.htm";
        /// <summary>
        /// The licensing pages sit in their own Licensing folder instead of DialogBoxes, so they
        /// move separately from the dialog pages.
        /// </summary>
        public const string HELP_LICENSE_CHECKLIST = "/Licensing/Licensing_Checklist.htm";
        public const string HELP_INSTALL_LICENSE = "/Licensing/Install_License.htm";
        public const string HELP_LICENSE_STATUS = "/Licensing/License_Status.htm";
        public const string HELP_LICENSE_EVALUATION_MODE = "/Licensing/Evaluation_Mode_Notice.htm";
        public const string HELP_ACTIVE_WAVEFORM_WINDOW = "/DialogBoxes/Active_Waveform_Window.htm";
        public const string HELP_EDIT_WAVEFORM_DOC = "/DialogBoxes/Edit_Waveform_Documents.htm";
        public const string HELP_SEQUENCE_EDITING_WINDOW = "/DialogBoxes/Sequence_Editing_Window.htm";
        public const string HELP_PROJECT_EDITING_WINDOW = "/DialogBoxes/Project_Editing_Window.htm";
        public const string HELP_CUSTOMIZE_QAT = "/DialogBoxes/Customize_Quick_Access_Toolbar.htm";
        public const string HELP_SELECT_ACTION = "/DialogBoxes/Start.htm";
        public const string HELP_NEW_WAVEFORM = "/DialogBoxes/New_Waveform.htm";
        public const string HELP_NEW_SEQUENCE = "/DialogBoxes/New_Sequence.htm";
        /// <summary>
        /// HELP_PREFERENCES opens Preferences2.htm, while the waveform and sequence property IDs
        /// below both open Preferences.htm.
        /// </summary>
        public const string HELP_PREFERENCES = "/DialogBoxes/Preferences2.htm";
        public const string HELP_WAVEFORM_PROPERTIES = "/DialogBoxes/Preferences.htm";
        /// <summary>
        /// Waveform settings open the display properties page, not a page named after the settings.
        /// </summary>
        public const string HELP_WAVEFORM_SETTINGS = "/DialogBoxes/Display_Properties.htm";
        public const string HELP_SEQUENCE_PROPERTIES = "/DialogBoxes/Preferences.htm";
        public const string HELP_STANDARD_SEGMENTS = "/DialogBoxes/Standard_Segments.htm";
        /// <summary>
        /// This is the dialog-box page; HELP_EQN_EDITOR further down opens the Gui page with the
        /// same title.
        /// </summary>
        public const string HELP_EQUATION_EDITOR = "/DialogBoxes/Equation_Editor.htm";

        /// <summary>
        /// Import dialogs get their own pages; HELP_IMPORT further down opens the general Gui
        /// import page.
        /// </summary>
        public const string HELP_IMPORT_BINARY_FILE = "/DialogBoxes/Import_Binary_File.htm";
        public const string HELP_IMPORT_DELIMITER_FILTER = "/DialogBoxes/Filter_File_in_CSV_Format.htm";
        public const string HELP_IMPORT_FROM_SCOPE = "/DialogBoxes/Import_from_Scope.htm";

        /// <summary>
        /// Each chart ID shares its page with the matching properties ID, so the FFT, CCDF and
        /// constellation views show one page for both the chart and its settings.
        /// </summary>
        public const string HELP_FFT_CHART = "/DialogBoxes/FFT.htm";
        public const string HELP_FFT_PROPERTIES = "/DialogBoxes/FFT.htm";

        /// <summary>
        /// Parentheses are part of the stored page names and are passed on exactly as written.
        /// </summary>
        public const string HELP_CCDF_CHART = "/DialogBoxes/CCDF_(View_Tab).htm";
        public const string HELP_CCDF_PROPERTIES = "/DialogBoxes/CCDF_(View_Tab).htm";

        public const string HELP_CONST_CHART = "/DialogBoxes/Constellation_(View_Tab).htm";
        public const string HELP_CONST_PROPERTIES = "/DialogBoxes/Constellation_(View_Tab).htm";
        /// <summary>
        /// Page for the repeat transition dialog.
        /// </summary>
        public const string HELP_REPEAT = "/DialogBoxes/Repeat_Transition.htm";

        #region Standard Wave Export Dialogs
		/// <summary>
		/// One page per standard segment type. Most follow the Standard_Segments-- naming pattern.
		/// The two exponential pages use Standard_Segment_-_ instead, and the multi-tone table
		/// opens the plain Table.htm.
		/// </summary>
		public const string HELP_STANDARD_SINE_SEGMENTS = "/DialogBoxes/Standard_Segments--Sine_Segment.htm";
		public const string HELP_STANDARD_HALF_SINE_SEGMENTS = "/DialogBoxes/Standard_Segments--Half_Sine_Segment.htm";
		public const string HELP_STANDARD_TRIANGLE_SEGMENTS = "/DialogBoxes/Standard_Segments--Triangle_Segment.htm";
		public const string HELP_STANDARD_SQUARE_SEGMENTS = "/DialogBoxes/Standard_Segments--Square_Segment.htm";
		public const string HELP_STANDARD_PULSE_SEGMENTS = "/DialogBoxes/Standard_Segments--Pulse_Segment.htm";
		public const string HELP_STANDARD_RAMP_SEGMENTS = "/DialogBoxes/Standard_Segments--Ramp_Segment.htm";
		public const string HELP_STANDARD_NOISE_SEGMENTS = "/DialogBoxes/Standard_Segments--Noise_Segment.htm";
		public const string HELP_STANDARD_DC_SEGMENTS = "/DialogBoxes/Standard_Segments--DC_Segment.htm";
		public const string HELP_STANDARD_EXP_RISE_SEGMENTS = "/DialogBoxes/Standard_Segment_-_Exponential_Rise.htm";
		public const string HELP_STANDARD_EXP_FALL_SEGMENTS = "/DialogBoxes/Standard_Segment_-_Exponential_Fall.htm";
		public const string HELP_STANDARD_SINC_SEGMENTS = "/DialogBoxes/Standard_Segments--Sinc_Segment.htm";
		public const string HELP_STANDARD_LOG_SEGMENTS = "/DialogBoxes/Standard_Segments--Logarithmic_Segment.htm";
		public const string HELP_STANDARD_DAMPED_SEGMENTS = "/DialogBoxes/Standard_Segments--Damped_Oscillation_Segment.htm";
		public const string HELP_STANDARD_DISTORTED_SINE_SEGMENTS = "/DialogBoxes/Standard_Segments--Distorted_Sine_Segment.htm";
		public const string HELP_STANDARD_SWEEP_SEGMENTS = "/DialogBoxes/Standard_Segments--Sweep_Segment.htm";
		public const string HELP_STANDARD_SURGE_SEGMENTS = "/DialogBoxes/Standard_Segments--Surge_Segment.htm";
		public const string HELP_STANDARD_HAVERSINE_SEGMENTS = "/DialogBoxes/Standard_Segments--Haversine_Segment.htm";
		public const string HELP_STANDARD_GAUSSIAN_SEGMENTS = "/DialogBoxes/Standard_Segments--Gaussian_Segment.htm";
		public const string HELP_STANDARD_LORENTZ_SEGMENTS = "/DialogBoxes/Standard_Segments--Lorentz_Segment.htm";
		public const string HELP_STANDARD_MULTITONE_SEGMENTS = "/DialogBoxes/Standard_Segments--Multi-Tone_Segment.htm";
		/// <summary>
		/// Table.htm is a generic name, so any other ID pointed at it would share this page.
		/// </summary>
		public const string HELP_STANDARD_MULTITONE_SEGMENTS_TABLE = "/DialogBoxes/Table.htm";
		public const string HELP_STANDARD_STAIR_STEP_SEGMENTS = "/DialogBoxes/Standard_Segments--Stair_Step_Segment.htm";
		public const string HELP_STANDARD_TRAPEZOIDAL_SEGMENTS = "/DialogBoxes/Standard_Segments--Trapezoidal_Segment.htm";
                public const string HELP_STANDARD_SERIAL_DATA_SEGMENTS = "/DialogBoxes/Standard_Segments--Serial_Data_Segment.htm";
                public const string HELP_STANDARD_LINE_SEGMENTS = "/DialogBoxes/Standard_Segments--Line_Segment.htm";
        #endregion
        /// <summary>
        /// Pages for the edit operations that open their own dialogs: insert, paste, table editing,
        /// resample, resize, scale, shift and math.
        /// </summary>
        public const string HELP_INSERT_OPTIONS = "/DialogBoxes/Insert_Options.htm";
        public const string HELP_PASTE_OPTIONS = "/DialogBoxes/Paste_Options.htm";
        public const string HELP_LINE_DRAW_BY_TABLE = "/DialogBoxes/Line_Draw_by_Points_Table.htm";
        public const string HELP_EDIT_POINTS_BY_TABLE = "/DialogBoxes/Edit_Points_by_Table.htm";
        public const string HELP_RESAMPLE_WAVEFORM = "/DialogBoxes/Resample_Waveform.htm";
        public const string HELP_RESIZE_WAVEFORM = "/DialogBoxes/Resize_Waveforms.htm";
        public const string HELP_SCALE_WAVEFORM = "/DialogBoxes/Scale_Waveform.htm";
        public const string HELP_SHIFT_ROTATE_WAVEFORM = "/DialogBoxes/Shift_Rotate_Waveform.htm";
        public const string HELP_WAVEFORM_MATH = "/DialogBoxes/Waveform_Math.htm";
        
        /// <summary>
        /// The connection page comes first, then one send-arbitrary-waveform page per instrument
        /// family. Only the first of these uses the undecorated page name; the others add a model
        /// number before .htm.
        /// </summary>
        public const string HELP_CONNECT_INSTRUMENT = "/DialogBoxes/Connect_Instrument.htm";
        public const string HELP_SEND_ARB_WAVEFORM_332xxA = "/DialogBoxes/Send_Arbitrary_Waveform.htm";
        public const string HELP_SEND_ARB_WAVEFORM_335xxA = "/DialogBoxes/Send_Arbitrary_Waveform_33521.htm";
        public const string HELP_SEND_ARB_WAVEFORM_81150A = "/DialogBoxes/Send_Arbitrary_Waveform_81150.htm";
       	public const string HELP_SEND_ARB_WAVEFORM_81180A = "/DialogBoxes/Send_Arbitrary_Waveform_81180.htm";

		/// <summary>
		/// General pages that describe the product as a whole and are not tied to a single dialog.
		/// </summary>
		public const string HELP_RIBBON_BAR = "/Using/Using_the_Ribbon.htm";
		public const string HELP_TECHNICAL_SUPPORT = "/Descriptions/Contacting_Technical_Support.htm";
		public const string HELP_INFORMATION = "/Descriptions/Finding_Information.htm";
		public const string HELP_PRINT = "/Descriptions/Printing_Multiple_Help_Topics.htm";
		public const string HELP_PROJECT = "/Descriptions/Project.htm";
		public const string HELP_OPEN_FILES_TYPE = "/Descriptions/Supported_File_Types_(Open).htm";
		public const string HELP_SAVE_FILES_TYPE = "/Descriptions/Supported_File_Types_(Save).htm";
		public const string HELP_SUPPORTED_INSTS = "/Descriptions/Supported_Instruments.htm";
		public const string HELP_HELP = "/Descriptions/Using_Help.htm";
		public const string HELP_WELCOME = "/Descriptions/Welcome.htm";

		/// <summary>
		/// Gui pages for ribbon groups and edit modes. These are separate from the DialogBoxes
		/// pages that open from the same groups.
		/// </summary>
		public const string HELP_WAVEFORM_EDITOR = "/Gui/Waveform_Editor_Button.htm";
		public const string HELP_QAT = "/Gui/Quick_Access_Toolbar.htm";
		public const string HELP_BASIC_SEGMENTS = "/Gui/Basic_Segments.htm";
		public const string HELP_ADVANCE_SEGMENTS = "/Gui/Advanced_Segments.htm";
		public const string HELP_EQN_EDITOR = "/Gui/Equation_Editor.htm";
		public const string HELP_DRAW = "/Gui/Draw.htm";
		public const string HELP_FREEHAND_DRAW = "/Gui/Free_Hand_Draw.htm";
		public const string HELP_LINE_DRAW = "/Gui/Line_Draw.htm";
		public const string HELP_POINT_DRAW = "/Gui/Point_Draw_Mode.htm";
		public const string HELP_SELECT_MODE = "/Gui/Select.htm";
		public const string HELP_CLIPBOARD = "/Gui/Clipboard.htm";

		/// <summary>
		/// HELP_FILTERS shares Frequency.htm with HELP_FREQUENCY, so the filter group opens the
		/// frequency page; the individual filter dialogs below have their own pages.
		/// </summary>
		public const string HELP_AMPLITUDE = "/Gui/Amplitude.htm";
		public const string HELP_TIME = "/Gui/Time.htm";
		public const string HELP_FREQUENCY = "/Gui/Frequency.htm";
		public const string HELP_FILTERS = "/Gui/Frequency.htm";
		public const string HELP_MATH = "/Gui/Math.htm";
		/// <summary>
		/// The commas are part of the page name and are passed on unchanged.
		/// </summary>
		public const string HELP_MATH_OPERATIONS = "/Using/Adding,_Subtracting,_Multiplying,_Dividing_Waveforms.htm";
		public const string HELP_SWAP_CHANNELS = "/Gui/Swap_Channels.htm";
		/// <summary>
		/// Filter dialogs with one page per design and band, listed as low-pass, then high-pass,
		/// then band-pass, followed by the two window dialogs.
		/// </summary>
		public const string HELP_FILTERS_KAISER_LP = "/DialogBoxes/Kaiser_Low-Pass_Filter.htm";
		public const string HELP_FILTERS_BUTTERWORTH_LP = "/DialogBoxes/Butterworth_Low-Pass_Filter.htm";
		public const string HELP_FILTERS_CHEBYSHEV_LP = "/DialogBoxes/Chebyshev_Low-Pass_Filter.htm";
		public const string HELP_FILTERS_ELLIPTICAL_LP = "/DialogBoxes/Elliptical_Low-Pass_Filter.htm";
		public const string HELP_FILTERS_BESSEL_LP = "/DialogBoxes/Bessel_Low-Pass_Filter.htm";
		public const string HELP_FILTERS_ROOT_RAISED_COSINE_LP = "/DialogBoxes/Root_Raised_Cosine_Low-Pass_Filter.htm";
		public const string HELP_FILTERS_RAISED_COSINE_LP = "/DialogBoxes/Raised_Cosine_Low-Pass_Filter.htm";
		public const string HELP_FILTERS_SECOND_ORDER_LP = "/DialogBoxes/Second_Order_Low-Pass_Filter.htm";
		public const string HELP_FILTERS_KAISER_HP = "/DialogBoxes/Kaiser_High-Pass_Filter.htm";
		public const string HELP_FILTERS_BUTTERWORTH_HP = "/DialogBoxes/Butterworth_High-Pass_Filter.htm";
		public const string HELP_FILTERS_CHEBYSHEV_HP = "/DialogBoxes/Chebyshev_High-Pass_Filter.htm";
		public const string HELP_FILTERS_ELLIPTICAL_HP = "/DialogBoxes/Elliptical_High-Pass_Filter.htm";
		public const string HELP_FILTERS_KAISER_BP = "/DialogBoxes/Kaiser_Band-Pass_Filter.htm";
		public const string HELP_FILTERS_BUTTERWORTH_BP = "/DialogBoxes/Butterworth_Band-Pass_Filter.htm";
		public const string HELP_FILTERS_CHECYSHEV_BP = "/DialogBoxes/Chebyshev_Band-Pass_Filter.htm";
		public const string HELP_FILTERS_ELLIPTICAL_BP = "/DialogBoxes/Elliptical_Band-Pass_Filter.htm";
		public const string HELP_WINDOW_GAUSSIAN = "/DialogBoxes/Gaussian_Window.htm";
		public const string HELP_WINDOW_SMOOTHING = "/DialogBoxes/Smoothing_Window.htm";
		/// <summary>
		/// Selection and cursor editing dialogs; HELP_CURSOR below opens the Gui cursor page
		/// instead.
		/// </summary>
		public const string HELP_EDIT_SELECTION = "/DialogBoxes/Edit_Selection.htm";
		public const string HELP_EDIT_CURSOR = "/DialogBoxes/Edit_Cursor.htm";
		public const string HELP_ZOOM = "/Gui/Zoom.htm";
		public const string HELP_CURSOR = "/Gui/Cursor.htm";
		public const string HELP_GRAPHS = "/Gui/Graphs.htm";
		public const string HELP_WINDOW = "/Gui/Window.htm";
		public const string HELP_LANGUAGES = "/Gui/Languages.htm";
		public const string HELP_ABOUT = "/Gui/About.htm";
		public const string HELP_COMMUNICATION = "/Gui/Communication.htm";
		public const string HELP_IMPORT = "/Gui/Import.htm";
		public const string HELP_STATUS_BAR = "/Gui/Status_Bar.htm";

		/// <summary>
		/// File dialog pages. The save page name contains commas. The workspace save page ends in
		/// '....htm', which is the three dots of its title followed by '.htm'.
		/// </summary>
		public const string HELP_OPEN_DIALOG = "/DialogBoxes/Open.htm";
		public const string HELP_SAVE_DIALOG = "/DialogBoxes/Save,_Save_As...,_Save_All.htm";
		public const string HELP_PRINT_DIALOG = "/DialogBoxes/Print.htm";
		public const string HELP_PAGE_SETUP_DIALOG = "/DialogBoxes/Page_Setup.htm";
		public const string HELP_OPEN_WORKSPACE_DIALOG = "/DialogBoxes/Open_Workspace.htm";
		public const string HELP_SAVE_AS_WORKSPACE_DIALOG = "/DialogBoxes/Workspace_Save_As....htm";
		public const string HELP_OPEN_EQUATION_DIALOG = "/DialogBoxes/Open_an_Existing_Equation.htm";
		public const string HELP_SAVE_EQUATION_DIALOG = "/DialogBoxes/Save_Equation.htm";

        #endregion

    }
}
