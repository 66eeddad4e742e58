// Stand-in for the company-file engine: company files, their users and their resources held in
// memory, loaded from a JSON data file; generic repositories over them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using VALNEVIK.AccountRight.API.CompanyFileManager;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;

namespace VALNEVIK.AccountRight.API.Stubs
{
    /// <summary>A company file as the engine hands it out (a copy each time).</summary>
    public class CompanyFile : IApiCompanyFile
    {
        public Guid Id { get; set; }

        public Uri Uri { get; set; }

        public string ProductVersion { get; set; }

        public string Country { get; set; }

        public string DataCentreLocationCode { get; set; }
    }

    /// <summary>Company files, their users and their resources in memory.</summary>
    public class CompanyFileEngine : IHuxleyDomainManager, ICompanyFileRepository
    {
        private readonly object _sync = new object();
        private readonly Dictionary<string, string[]> _roles = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, HashSet<Guid>> _users = new Dictionary<string, HashSet<Guid>>(StringComparer.Ordinal);
        private readonly Dictionary<Guid, StoredCompanyFile> _files = new Dictionary<Guid, StoredCompanyFile>();
        private readonly ConcurrentDictionary<Type, object> _repositories = new ConcurrentDictionary<Type, object>();

        private CompanyFileEngine()
        {
            Serializer = JsonSerializer.Create(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            Serializer.Converters.Add(new StringEnumConverter());
        }

        /// <summary>The one serializer that entities go in and out through.</summary>
        internal JsonSerializer Serializer { get; }

        /// <summary>Reads the data file into memory.</summary>
        public static CompanyFileEngine Load(string dataFilePath)
        {
            JObject data;
            using (var reader = new JsonTextReader(File.OpenText(dataFilePath)) { DateParseHandling = DateParseHandling.None })
            {
                data = JObject.Load(reader);
            }

            var engine = new CompanyFileEngine();
            foreach (var role in (data["Roles"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
            {
                engine._roles[role.Name] = role.Value.Values<string>().ToArray();
            }

            foreach (var user in data["Users"] ?? new JArray())
            {
                engine._users[(string)user["Id"]] = new HashSet<Guid>((user["CompanyFiles"] ?? new JArray()).Select(t => Guid.Parse((string)t)));
            }

            foreach (var file in data["CompanyFiles"] ?? new JArray())
            {
                var stored = new StoredCompanyFile
                {
                    Id = Guid.Parse((string)file["Id"]),
                    ProductVersion = (string)file["ProductVersion"],
                    Country = (string)file["Country"],
                    DataCentreLocationCode = (string)file["DataCentreLocationCode"],
                };
                foreach (var user in file["Users"] ?? new JArray())
                {
                    stored.Users.Add(new StoredUser
                    {
                        Name = (string)user["Name"],
                        Password = (string)user["Password"] ?? string.Empty,
                        Roles = (user["Roles"] ?? new JArray()).Values<string>().ToArray(),
                    });
                }

                foreach (var type in (file["Resources"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
                {
                    var resources = stored.Of(type.Name);
                    foreach (var resource in type.Value.Children<JObject>())
                    {
                        var id = (string)resource.SelectToken(IdPath(type.Name));
                        if (id == null)
                        {
                            throw new InvalidDataException($"A {type.Name} of company file {stored.Id} has no id.");
                        }

                        resources[Key(id)] = resource;
                    }
                }

                engine._files[stored.Id] = stored;
            }

            return engine;
        }

        public IApiCompanyFile GetCompanyFile(IApiRequestContext requestContext)
        {
            var connection = requestContext?.ConnectionContext;
            return connection == null ? null : Copy(connection.CompanyFileId);
        }

        public IApiCompanyFile GetCompanyFileById(Guid companyFileId, string userId)
        {
            lock (_sync)
            {
                return userId != null && _users.TryGetValue(userId, out var files) && files.Contains(companyFileId)
                    ? Copy(companyFileId)
                    : null;
            }
        }

        public object GetRepository(Type repositoryType)
        {
            return _repositories.GetOrAdd(repositoryType, type =>
            {
                var definition = type.IsGenericType ? type.GetGenericTypeDefinition() : null;
                var arguments = type.GetGenericArguments();
                if (definition == typeof(IReadableRepository<,,>) || definition == typeof(IMutableRepository<,,>) || definition == typeof(IDocumentMutableRepository<,,>))
                {
                    return Activator.CreateInstance(typeof(ResourceRepository<>).MakeGenericType(arguments[1]), this);
                }

                if (definition == typeof(IOperationRepository<,,>))
                {
                    return Activator.CreateInstance(typeof(OperationRepository<,>).MakeGenericType(arguments[1], arguments[2]), this);
                }

                throw new NotSupportedException($"No repository of type {type}.");
            });
        }

        /// <summary>Whether the data file has a user with that id.</summary>
        public bool HasUser(string userId)
        {
            lock (_sync)
            {
                return userId != null && _users.ContainsKey(userId);
            }
        }

        /// <summary>The permissions of the roles of the company-file user with that name and password (none for a company file that is not there), or null when the file has no such user.</summary>
        public IList<string> GetCompanyFileUserPermissions(Guid companyFileId, string name, string password)
        {
            lock (_sync)
            {
                if (!_files.TryGetValue(companyFileId, out var file))
                {
                    // No such company file: no permissions, and the service answers that it is not found.
                    return new List<string>();
                }

                var user = file.Users.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase) && u.Password == (password ?? string.Empty));
                return user?.Roles
                    .SelectMany(r => _roles.TryGetValue(r, out var permissions) ? permissions : new string[0])
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>The field that holds the id of a resource: its UID, except the account budget (its year) and the timesheet (its employee).</summary>
        internal static string IdPath(string typeName)
        {
            return typeName == "AccountBudget" ? "FinancialYear" : typeName == "Timesheet" ? "Employee.UID" : "UID";
        }

        /// <summary>The store key of an id: a Guid in lower-case "D" form, any other id as it is.</summary>
        internal static string Key(string id)
        {
            return id != null && Guid.TryParse(id, out var guid) ? guid.ToString("D") : id;
        }

        /// <summary>A copy of the stored resource, or null.</summary>
        internal JObject Read(IApiCompanyFile companyFile, string typeName, string id)
        {
            lock (_sync)
            {
                var resources = Resources(companyFile, typeName, false);
                return id != null && resources != null && resources.TryGetValue(Key(id), out var stored) ? (JObject)stored.DeepClone() : null;
            }
        }

        /// <summary>Copies of all stored resources of the type.</summary>
        internal IList<JObject> ReadAll(IApiCompanyFile companyFile, string typeName)
        {
            lock (_sync)
            {
                var resources = Resources(companyFile, typeName, false);
                return resources == null ? new List<JObject>() : resources.Values.Select(r => (JObject)r.DeepClone()).ToList();
            }
        }

        /// <summary>Stores the resource under the id (create or replace).</summary>
        internal void Write(IApiCompanyFile companyFile, string typeName, string id, JObject resource)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            lock (_sync)
            {
                Resources(companyFile, typeName, true)[Key(id)] = resource;
            }
        }

        /// <summary>Removes the resource; false when there was none.</summary>
        internal bool Remove(IApiCompanyFile companyFile, string typeName, string id)
        {
            lock (_sync)
            {
                var resources = Resources(companyFile, typeName, false);
                return id != null && resources != null && resources.Remove(Key(id));
            }
        }

        private Dictionary<string, JObject> Resources(IApiCompanyFile companyFile, string typeName, bool forWrite)
        {
            if (companyFile != null && _files.TryGetValue(companyFile.Id, out var file))
            {
                return forWrite ? file.Of(typeName) : file.Resources.TryGetValue(typeName, out var resources) ? resources : null;
            }

            if (forWrite)
            {
                throw new InvalidOperationException(companyFile == null ? "No company file." : $"Unknown company file {companyFile.Id}.");
            }

            return null;
        }

        private IApiCompanyFile Copy(Guid companyFileId)
        {
            lock (_sync)
            {
                return _files.TryGetValue(companyFileId, out var file)
                    ? new CompanyFile
                    {
                        Id = file.Id,
                        ProductVersion = file.ProductVersion,
                        Country = file.Country,
                        DataCentreLocationCode = file.DataCentreLocationCode,
                    }
                    : null;
            }
        }

        /// <summary>A company file of the data file with its users and resources.</summary>
        private sealed class StoredCompanyFile
        {
            public Guid Id;
            public string ProductVersion;
            public string Country;
            public string DataCentreLocationCode;
            public readonly List<StoredUser> Users = new List<StoredUser>();
            public readonly Dictionary<string, Dictionary<string, JObject>> Resources = new Dictionary<string, Dictionary<string, JObject>>(StringComparer.Ordinal);

            public Dictionary<string, JObject> Of(string typeName)
            {
                if (!Resources.TryGetValue(typeName, out var resources))
                {
                    resources = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
                    Resources[typeName] = resources;
                }

                return resources;
            }
        }

        /// <summary>A user of a company file.</summary>
        private sealed class StoredUser
        {
            public string Name;
            public string Password;
            public string[] Roles;
        }
    }

    /// <summary>The resources of one type of a company file, with their documents.</summary>
    public class ResourceRepository<T> : IDocumentMutableRepository<IApiCompanyFile, T, string>
    {
        private static readonly string TypeName = typeof(T).Name;
        private readonly CompanyFileEngine _engine;

        public ResourceRepository(CompanyFileEngine engine)
        {
            _engine = engine;
        }

        public T Get(IApiCompanyFile companyFile, string id)
        {
            var stored = _engine.Read(companyFile, TypeName, id);
            return stored == null ? default(T) : stored.ToObject<T>(_engine.Serializer);
        }

        public IEnumerable<T> GetRange(IApiCompanyFile companyFile)
        {
            return _engine.ReadAll(companyFile, TypeName).Select(r => r.ToObject<T>(_engine.Serializer)).ToList();
        }

        public string Insert(IApiCompanyFile companyFile, T entity, OperationContext context)
        {
            var id = Guid.NewGuid().ToString("D");
            var resource = JObject.FromObject(entity, _engine.Serializer);
            resource["UID"] = id;
            _engine.Write(companyFile, TypeName, id, resource);
            return id;
        }

        public void Update(IApiCompanyFile companyFile, string id, T entity, OperationContext context)
        {
            var resource = JObject.FromObject(entity, _engine.Serializer);
            if (Guid.TryParse(id, out var uid))
            {
                resource["UID"] = uid.ToString("D");
            }

            _engine.Write(companyFile, TypeName, id, resource);
        }

        public bool Delete(IApiCompanyFile companyFile, string id)
        {
            return _engine.Remove(companyFile, TypeName, id);
        }

        public byte[] GetDocument(IApiCompanyFile companyFile, string id)
        {
            // A statement is the document of the customer it is asked for by.
            var source = TypeName.StartsWith("Statement") && TypeName != "Statement" ? "Customer" : TypeName;
            var found = _engine.Read(companyFile, source, id);
            if (found == null)
            {
                return null;
            }

            var text = new StringBuilder();
            text.Append(source).Append(' ').Append(CompanyFileEngine.Key(id)).Append('\n');
            foreach (var value in found.Descendants().OfType<JValue>())
            {
                var shown = value.Type == JTokenType.String ? (string)value : value.ToString(Formatting.None).Trim('"');
                text.Append(value.Path).Append(": ").Append(shown).Append('\n');
            }

            return Encoding.UTF8.GetBytes(text.ToString());
        }
    }

    /// <summary>An operation: answers its response built from the request's fields of the same names.</summary>
    public class OperationRepository<TRequest, TResponse> : IOperationRepository<IApiCompanyFile, TRequest, TResponse>
    {
        private static readonly string TypeName = typeof(TResponse).Name;
        private readonly CompanyFileEngine _engine;
        private readonly ResourceRepository<TResponse> _kept;

        public OperationRepository(CompanyFileEngine engine)
        {
            _engine = engine;
            _kept = new ResourceRepository<TResponse>(engine);
        }

        public TResponse Get(IApiCompanyFile companyFile, string id)
        {
            return _kept.Get(companyFile, id);
        }

        public IEnumerable<TResponse> GetRange(IApiCompanyFile companyFile)
        {
            return _kept.GetRange(companyFile);
        }

        public TResponse Execute(IApiCompanyFile companyFile, string id, TRequest request, OperationContext context)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            var response = JObject.FromObject(JObject.FromObject(request, _engine.Serializer).ToObject<TResponse>(_engine.Serializer), _engine.Serializer);
            if (id != null)
            {
                // The id of the route goes into the field that holds it (a number id as a number).
                var path = CompanyFileEngine.IdPath(TypeName).Split('.');
                var parent = response;
                foreach (var name in path.Take(path.Length - 1))
                {
                    parent = (JObject)(parent[name] as JObject ?? (parent[name] = new JObject()));
                }

                parent[path.Last()] = int.TryParse(id, out var number) ? (JToken)number : id;
                _engine.Write(companyFile, TypeName, id, response);
            }

            return response.ToObject<TResponse>(_engine.Serializer);
        }
    }
}
