/*
 * Holds the modem connection, PPP, wireless and remote-management settings in one object. Each
 * setting is a private field with a default value, read and replaced through a get/set method
 * pair. Setters store values without checks, except the two PPP setters, which trim surrounding
 * whitespace. Minimum-length values are only stored here for callers to read, and nothing in this
 * class compares keys or credentials against them. Fields with no default start as null, so their
 * getters return null until they are set.
 */
using System;
using brateLix.utlities;

namespace brateLix
{
    /**
     * a class to save data global 
     */

    class GlobalData
    {
        private Option option = new Option();
        /* Network@Param -- for saving the Network info 
         * 
         * Port = Port that is connecting to the PC and used for programing the modem [Default Value 23]
         * PppUserName = PPP Username that need to be configured.
         * PppPassword = PPP Password that need to be configured.
         * modemLogin = Modem Login username [default admin]
         * modemPassword = Modem Login password [default admin]
         * 
         */
        private Network network = new Network();

        private String ip = "192.168.1.1";
        private int port = 23; //23 - 80 
        private String pppUserName;
        private String pppPassword;
        private String modemLogin = "admin";
        private String modemPassword = "admin";
        /// <summary>
        /// These are the virtual path and channel identifiers of the ATM circuit the DSL link uses,
        /// kept as long and never range-checked here.
        /// </summary>
        private long vpi = 0;
        private long vci = 35;
        private String ssid = "WELVEBEX";
        private String wifiKey;
        /// <summary>
        /// This is the wireless channel, and setChannel accepts any int.
        /// </summary>
        private int channel = 6;
        private String model;
        private String brand;
        private int minimumWifiKeyLength = 8;
        private int pppUsernameMinimumLength = 1;
        private int pppPasswordMinimumLength = 1;
        private String encryptionType;
        /// <summary>
        /// On/off flags in this class are strings with "1" as the default, not booleans.
        /// </summary>
        private String switchOn = "1";
        
        /// <summary>
        /// These hold the server address and login the modem is given for remote management, and
        /// the acs setters replace them.
        /// </summary>
        private String acsUrl = "http://acs.example:9675";
        private String acsUsername = "admin";
        private String acsPassword = "admin";

        /// <summary>
        /// Path, port and login for requests made to the modem itself, apart from the ACS fields;
        /// the username and password start as empty strings.
        /// </summary>
        private String cpePath = "/tr069/";
        private int cpePort = 7548;
        private String cpeUsername = "";
        private String cpePassword = "";

        /// <summary>
        /// Periodic switch, "1" by default, and its interval, an int with no unit or range enforced
        /// here.
        /// </summary>
        private String periodicEnable = "1";
        private int periodicInterval = 3600;
        public int getPort()
        {
            return this.port;
        }
        /// <summary>
        /// Any int is stored, so nothing here keeps the value within 23 and 80 or within the TCP
        /// port range.
        /// </summary>
        public void setPort(int value)
        {
            this.port = value;
        }
        public String getPppUserName()
        {
            return this.pppUserName;
        }
        /// <summary>
        /// Trims leading and trailing whitespace before storing, so "  user1 " is stored as
        /// "user1". A null value throws NullReferenceException because Trim is called on it.
        /// </summary>
        public void setPppUserName(String value){
            this.pppUserName = value.Trim();
        }
        public String getPppPassword()
        {
            return this.pppPassword;
        }
        /// <summary>
        /// Trims the same way as the username, so a password made only of spaces is stored as an
        /// empty string.
        /// </summary>
        public void setPppPassword(String value){
            this.pppPassword = value.Trim();
        }
        public String getSsid()
        {
            return this.ssid;
        }
        public void setSsid(String value){
            this.ssid = value;
        }
        public String getWifiKey()
        {
            return this.wifiKey;
        }
        /// <summary>
        /// Stored untrimmed, unlike the PPP values, so leading or trailing spaces count toward the
        /// key length.
        /// </summary>
        public void setWifiKey(String value){
            this.wifiKey = value;
        }
        public String getModemLogin()
        {
            return this.modemLogin;
        }
        public void setModemLogin(String value){
            this.modemLogin = value;
        }
        public String getModemPassword()
        {
            return this.modemPassword;
        }
        public void setModemPassword(String value){
            this.modemPassword = value;
        }
        public long getVpi(){
            return this.vpi;
        }
        public void setVpi(long value){
            this.vpi = value;
        }
        public long getVci() {
            return this.vci;
        }
        public void setVci(long value){
            this.vci = value;
        }
        public int getChannel() 
        { 
            return this.channel; 
        }
        public void setChannel(int value){
            this.channel = value;
        }

        public void setMinimumWifiKeyLength(int value){
            this.minimumWifiKeyLength = value;
        }
        public int getMinimumWifiKeyLength(){
            return minimumWifiKeyLength;
        }
        public void setMinimumPppUserNameLength(int value)
        {
            this.pppUsernameMinimumLength = value;
        }
        public int getMinimumPppUserNameLength(){
            return this.pppUsernameMinimumLength;
        }
        public void setMinimumPppPasswordLength(int value)
        {
            this.pppPasswordMinimumLength = value;
        }
        public int getMinimumPppPasswordLength()
        {
            return this.pppPasswordMinimumLength;
        }

        public void setBrand(string value){
            this.brand = value; 
        }
        public String getBrand(){
            return this.brand;
        }

        public String getSwitchOn(){
            return this.switchOn;
        }
        public void setSwitchOn(String value){
            this.switchOn = value;
        }

        public void setAcsUrl(String value){
            this.acsUrl = value;
        }
        public String getAcsUrl()
        {
            return this.acsUrl;
        }
        public void setAcsUsername(String value){
            this.acsUsername = value;
        }
        public String getAcsUsername()
        {
            return this.acsUsername;
        }
        public void setAcsPassword(String value)
        {
            this.acsPassword = value;
        }
        public String getAcsPassword()
        {
            return this.acsPassword;
        }
        public void setCpePath(String value)
        {
            this.cpePath = value;
        }
        public String getCpePath()
        {
            return this.cpePath;
        }
        /// <summary>
        /// Like setPort, this stores any int, including values outside the TCP port range.
        /// </summary>
        public void setCpePort(int value)
        {
            this.cpePort = value;
        }
        public int getCpePort(){
            return this.cpePort;
        }
        public void setCpeUsername(String value)
        {
            this.cpeUsername = value;
        }
        public String getCpeUsername()
        {
            return this.cpeUsername;
        }
        public void setCpePassword(String value)
        {
            this.cpePassword = value;
        }
        public String getCpePassword(){
            return this.cpePassword;
        }
        
        public void setPeriodicEnable(String value)
        {
            this.periodicEnable = value;
        }
        public String getPeriodicEnable()
        {
            return this.periodicEnable;
        }
        public void setPeriodicInterval(int value)
        {
            this.periodicInterval = value;
        }
        public int getPeriodicInterval()
        {
            return this.periodicInterval;
        }
       }
}
