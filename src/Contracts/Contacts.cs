using System;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Base;

namespace VALNEVIK.AccountRight.API.Version2.Contracts
{
    /// <summary>The kind of a contact.</summary>
    public enum ContactType
    {
        Customer,
        Supplier,
        Employee,
        Personal
    }

    /// <summary>A contact (card) of any kind.</summary>
    [UriResourceRoute("Contact", RouteName = RouteNames.ContactRoute)]
    public class Contact : ResourceBase
    {
        public ContactType Type { get; set; }

        public bool HasPhoto { get; set; }

        public Uri PhotoURI { get; set; }
    }

    /// <summary>A customer contact.</summary>
    [UriResourceRoute("Contact/Customer")]
    public class Customer : Contact
    {
    }

    /// <summary>A supplier contact.</summary>
    [UriResourceRoute("Contact/Supplier")]
    public class Supplier : Contact
    {
    }

    /// <summary>An employee contact.</summary>
    [UriResourceRoute("Contact/Employee")]
    public class Employee : Contact
    {
    }

    /// <summary>A personal contact.</summary>
    [UriResourceRoute("Contact/Personal")]
    public class PersonalCard : Contact
    {
    }

    /// <summary>The photo of a contact.</summary>
    [UriResourceRoute("Contact", RouteName = RouteNames.ContactPhotoRoute)]
    public class ContactPhoto : ResourceBase
    {
        public ContactType Type { get; set; }

        public byte[] Data { get; set; }

        public string MimeType { get; set; }
    }

    /// <summary>A link to an employee.</summary>
    public class EmployeeLink : ResourceBase
    {
    }
}
