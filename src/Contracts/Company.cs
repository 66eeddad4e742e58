using System;
using System.Collections.Generic;
using VALNEVIK.AccountRight.API.Core.Base;

namespace VALNEVIK.AccountRight.API.Version2.Contracts
{
    /// <summary>The kind of a form template.</summary>
    public enum FormTemplateType
    {
        Invoice,
        Bill,
        Statement
    }

    /// <summary>The company of the company file.</summary>
    [UriResourceRoute("Company")]
    public class Company : ResourceBase
    {
    }

    /// <summary>The preferences of the company file.</summary>
    [UriResourceRoute("Company/Preferences")]
    public class CompanyPreferences : ResourceBase
    {
    }

    /// <summary>A link to the company file.</summary>
    public class EmployerLink : ExtensibleObject
    {
        public Uri URI { get; set; }
    }

    /// <summary>The access of the current user to a company file.</summary>
    public class CurrentUser
    {
        public List<UserAccess> UserAccess { get; set; }
    }

    /// <summary>The actions the current user may take on one resource.</summary>
    public class UserAccess
    {
        public Uri ResourcePath { get; set; }

        public List<string> Access { get; set; }
    }

    /// <summary>A form template.</summary>
    [UriResourceRoute("FormTemplate")]
    public class FormTemplate : ResourceBase
    {
        public FormTemplateType Type { get; set; }
    }

    /// <summary>A user of the company file.</summary>
    [UriResourceRoute("Security/User")]
    public class User : ResourceBase
    {
    }

    /// <summary>A security role.</summary>
    [UriResourceRoute("Security/Role")]
    public class Role : ResourceBase
    {
    }
}
