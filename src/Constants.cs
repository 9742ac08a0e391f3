namespace Keysight.Wfe.Common
{
    public class Constants
    {
        public const uint gcDefaultXCursorColor = 0x00FF00FF;
        public const uint gcDefaultYCursorColor = 0x0000FF00; // Default green
        /*Varibale defined for maximum and minimum datapoints supported.*/
        public const int MAX_DATAPOINTS = 64000000;
        public const int MIN_DATAPOINTS = 8;
        /*Varibale defined for volt and time values.*/
        public const int VOLT_VALUES = 5;
        public const int TIME_VALUES = 6;
        public const string FORMAT_PLACEHOLDER = "{0:#,#}";
        public const string THOUSANDS_SEPERATOR = "{0:n}";
        /*
         *Change in trace Y axis scale to meet customer 
         * requirement to view very low amplitude signal
        */
        public const double TRACE_Y_AXIS_MIN_RESOLUTION = 0.00001;

        //Datapoint limit for intermediate memory buffer.More than this number datapoints will not be supported on guided editing.
        public const int MAX_EDITING_DATAPOINTS = 16000000;
    }

}
