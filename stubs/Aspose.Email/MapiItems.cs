// Stand-in for the Aspose.Email library (Aspose.Email.Mapi contacts, appointments and tasks),
// written for the Torvinia OST converter from its calls; not the vendor's code.
// Their fields live in the item's property bag under the member path, e.g. "NameInfo.GivenName",
// "PhysicalAddresses.HomeAddress.City", "Telephones.MobileTelephoneNumber", "StartDate".
using System;
using System.Runtime.CompilerServices;
using Aspose.Email.Calendar;

namespace Aspose.Email.Mapi
{
    public class MapiContact : MapiMessageItemBase
    {
        public MapiContact() : this(new PropertyBag()) { }
        internal MapiContact(PropertyBag bag) : base(bag) { }

        public MapiContactNamePropertySet NameInfo { get { return new MapiContactNamePropertySet(Bag); } }
        public MapiContactProfessionalPropertySet ProfessionalInfo { get { return new MapiContactProfessionalPropertySet(Bag); } }
        public MapiContactPersonalInfoPropertySet PersonalInfo { get { return new MapiContactPersonalInfoPropertySet(Bag); } }
        public MapiContactPhysicalAddressPropertySet PhysicalAddresses { get { return new MapiContactPhysicalAddressPropertySet(Bag); } }
        public MapiContactElectronicAddressPropertySet ElectronicAddresses { get { return new MapiContactElectronicAddressPropertySet(Bag); } }
        public MapiContactTelephonePropertySet Telephones { get { return new MapiContactTelephonePropertySet(Bag); } }

        /// <summary>
        /// The format argument is never read, and a vCard is always written. Aspose's
        /// MapiContact.Save writes whichever ContactSaveFormat it is given, including Msg.
        /// </summary>
        public void Save(string path, ContactSaveFormat format)
        {
            Writers.SaveVCard(this, path);
        }
    }

    public class MapiContactNamePropertySet
    {
        private readonly PropertyBag bag;
        internal MapiContactNamePropertySet(PropertyBag bag) { this.bag = bag; }
        private string Get([CallerMemberName] string name = null) { return bag.Get("NameInfo." + name); }

        /// <summary>
        /// These name fields can only be read in this stub, whereas Aspose's
        /// MapiContactNamePropertySet also lets them be set. The same holds for the professional,
        /// personal, address, electronic address and telephone sets below.
        /// </summary>
        public string DisplayName { get { return Get(); } }
        public string GivenName { get { return Get(); } }
        public string MiddleName { get { return Get(); } }
        public string Surname { get { return Get(); } }
        public string Initials { get { return Get(); } }
        public string Nickname { get { return Get(); } }
    }

    public class MapiContactProfessionalPropertySet
    {
        private readonly PropertyBag bag;
        internal MapiContactProfessionalPropertySet(PropertyBag bag) { this.bag = bag; }
        private string Get([CallerMemberName] string name = null) { return bag.Get("ProfessionalInfo." + name); }

        public string CompanyName { get { return Get(); } }
        public string DepartmentName { get { return Get(); } }
        public string ManagerName { get { return Get(); } }
        public string OfficeLocation { get { return Get(); } }
        public string Profession { get { return Get(); } }
        public string Title { get { return Get(); } }
        public string Assistant { get { return Get(); } }
    }

    public class MapiContactPersonalInfoPropertySet
    {
        private readonly PropertyBag bag;
        internal MapiContactPersonalInfoPropertySet(PropertyBag bag) { this.bag = bag; }
        private string Get([CallerMemberName] string name = null) { return bag.Get("PersonalInfo." + name); }

        public string PersonalHomePage { get { return Get(); } }
        public string BusinessHomePage { get { return Get(); } }
        public string SpouseName { get { return Get(); } }
    }

    public class MapiContactPhysicalAddressPropertySet
    {
        private readonly PropertyBag bag;
        internal MapiContactPhysicalAddressPropertySet(PropertyBag bag) { this.bag = bag; }

        public MapiContactPhysicalAddress HomeAddress { get { return new MapiContactPhysicalAddress(bag, "PhysicalAddresses.HomeAddress."); } }
        public MapiContactPhysicalAddress WorkAddress { get { return new MapiContactPhysicalAddress(bag, "PhysicalAddresses.WorkAddress."); } }
        public MapiContactPhysicalAddress OtherAddress { get { return new MapiContactPhysicalAddress(bag, "PhysicalAddresses.OtherAddress."); } }
    }

    public class MapiContactPhysicalAddress
    {
        private readonly PropertyBag bag;
        private readonly string prefix;
        internal MapiContactPhysicalAddress(PropertyBag bag, string prefix) { this.bag = bag; this.prefix = prefix; }
        private string Get([CallerMemberName] string name = null) { return bag.Get(prefix + name); }

        public string Address { get { return Get(); } }
        public string City { get { return Get(); } }
        public string Country { get { return Get(); } }
        public string CountryCode { get { return Get(); } }
        public string PostalCode { get { return Get(); } }
        public string PostOfficeBox { get { return Get(); } }
        public string StateOrProvince { get { return Get(); } }
        public string Street { get { return Get(); } }
    }

    public class MapiContactElectronicAddressPropertySet
    {
        private readonly PropertyBag bag;
        internal MapiContactElectronicAddressPropertySet(PropertyBag bag) { this.bag = bag; }
        private MapiContactElectronicAddress Get([CallerMemberName] string name = null)
        {
            return new MapiContactElectronicAddress(bag, "ElectronicAddresses." + name + ".");
        }

        public MapiContactElectronicAddress Email1 { get { return Get(); } }
        public MapiContactElectronicAddress Email2 { get { return Get(); } }
        public MapiContactElectronicAddress Email3 { get { return Get(); } }
        public MapiContactElectronicAddress HomeFax { get { return Get(); } }
        public MapiContactElectronicAddress BusinessFax { get { return Get(); } }
    }

    public class MapiContactElectronicAddress
    {
        private readonly PropertyBag bag;
        private readonly string prefix;
        internal MapiContactElectronicAddress(PropertyBag bag, string prefix) { this.bag = bag; this.prefix = prefix; }
        private string Get([CallerMemberName] string name = null) { return bag.Get(prefix + name); }

        public string DisplayName { get { return Get(); } }
        public string EmailAddress { get { return Get(); } }
        public string FaxNumber { get { return Get(); } }
    }

    public class MapiContactTelephonePropertySet
    {
        private readonly PropertyBag bag;
        internal MapiContactTelephonePropertySet(PropertyBag bag) { this.bag = bag; }
        private string Get([CallerMemberName] string name = null) { return bag.Get("Telephones." + name); }

        public string AssistantTelephoneNumber { get { return Get(); } }
        public string Business2TelephoneNumber { get { return Get(); } }
        public string BusinessTelephoneNumber { get { return Get(); } }
        public string CallbackTelephoneNumber { get { return Get(); } }
        public string CarTelephoneNumber { get { return Get(); } }
        public string CompanyMainTelephoneNumber { get { return Get(); } }
        public string Home2TelephoneNumber { get { return Get(); } }
        public string HomeTelephoneNumber { get { return Get(); } }
        public string IsdnNumber { get { return Get(); } }
        public string MobileTelephoneNumber { get { return Get(); } }
        public string OtherTelephoneNumber { get { return Get(); } }
        public string PagerTelephoneNumber { get { return Get(); } }
        public string PrimaryTelephoneNumber { get { return Get(); } }
        public string RadioTelephoneNumber { get { return Get(); } }
        public string TelexNumber { get { return Get(); } }
        public string TtyTddPhoneNumber { get { return Get(); } }
    }

    public class MapiCalendar : MapiMessageItemBase
    {
        public MapiCalendar() : this(new PropertyBag()) { }
        internal MapiCalendar(PropertyBag bag) : base(bag) { }

        /// <summary>
        /// StartDate, EndDate and Location have no setters here, unlike Aspose's MapiCalendar,
        /// where they can be assigned.
        /// </summary>
        public DateTime StartDate { get { return Bag.GetDate("StartDate"); } }
        public DateTime EndDate { get { return Bag.GetDate("EndDate"); } }
        public string Location { get { return Bag.Get("Location"); } }

        /// <summary>
        /// The format argument is never read, and an ICS file is always written. Aspose's
        /// MapiCalendar.Save writes the AppointmentSaveFormat it is given, which in Aspose also
        /// includes Msg.
        /// </summary>
        public void Save(string path, AppointmentSaveFormat format)
        {
            Writers.SaveIcs(this, path);
        }
    }

    public class MapiTask : MapiMessageItemBase
    {
        public MapiTask() : this(new PropertyBag()) { }
        internal MapiTask(PropertyBag bag) : base(bag) { }

        /// <summary>
        /// StartDate and DueDate can only be read in this stub, while Aspose's MapiTask also lets
        /// them be set.
        /// </summary>
        public DateTime StartDate { get { return Bag.GetDate("StartDate"); } }
        public DateTime DueDate { get { return Bag.GetDate("DueDate"); } }
    }
}
