using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace InstituteManagementSystem
{
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="IMSdb")]
	public class dcStudDetailsDataContext : System.Data.Linq.DataContext
	{
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new System.Data.Linq.Mapping.AttributeMappingSource();

        public dcStudDetailsDataContext() : 
				base(global::InstituteManagementSystem.Properties.Settings.Default.IMSdbConnectionString, mappingSource) {
		}

		public dcStudDetailsDataContext(string connection) : 
				base(connection, mappingSource) {
		}

		public dcStudDetailsDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource) {
		}

		public dcStudDetailsDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {
		}

		public dcStudDetailsDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {
		}

		public System.Data.Linq.Table<StudentRegistration> StudentRegistrations
		{
			get
			{
				return this.GetTable<StudentRegistration>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.StudentRegistration")]
	public class StudentRegistration : INotifyPropertyChanging, INotifyPropertyChanged
	{		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _RegistrationNumber;
		
		private string _StudentName;
		
		private string _StudentAddress;
		
		private long _ContactNumber;
		
		private string _DateOfBirth;
		
		private string _Qualification;
		
		private string _CourseEnrolled;
		
		private string _CourseDuration;
		
		private long _CourseFee;
		
		private long _FirstInstallment;
		
		private string _FirstInstallmentStatus;
		
		private long _SecondInstallment;
		
		private string _SecondInstallmentStatus;
		
		private System.Nullable<long> _BalanceFees;
		
	    public event PropertyChangingEventHandler PropertyChanging;

    	public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegistrationNumber", DbType="VarChar(100) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string RegistrationNumber
		{
			get
			{
				return this._RegistrationNumber;
			}
			set
			{
				if ((this._RegistrationNumber != value))
				{
					this.SendPropertyChanging();
					this._RegistrationNumber = value;
					this.SendPropertyChanged("RegistrationNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StudentName", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string StudentName
		{
			get
			{
				return this._StudentName;
			}
			set
			{
				if ((this._StudentName != value))
				{
					this.SendPropertyChanging();
					this._StudentName = value;
					this.SendPropertyChanged("StudentName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StudentAddress", DbType="VarChar(1000) NOT NULL", CanBeNull=false)]
		public string StudentAddress
		{
			get
			{
				return this._StudentAddress;
			}
			set
			{
				if ((this._StudentAddress != value))
				{
					this.SendPropertyChanging();
					this._StudentAddress = value;
					this.SendPropertyChanged("StudentAddress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactNumber", DbType="BigInt NOT NULL")]
		public long ContactNumber
		{
			get
			{
				return this._ContactNumber;
			}
			set
			{
				if ((this._ContactNumber != value))
				{
					this.SendPropertyChanging();
					this._ContactNumber = value;
					this.SendPropertyChanged("ContactNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateOfBirth", DbType="VarChar(25) NOT NULL", CanBeNull=false)]
		public string DateOfBirth
		{
			get
			{
				return this._DateOfBirth;
			}
			set
			{
				if ((this._DateOfBirth != value))
				{
					this.SendPropertyChanging();
					this._DateOfBirth = value;
					this.SendPropertyChanged("DateOfBirth");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Qualification", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string Qualification
		{
			get
			{
				return this._Qualification;
			}
			set
			{
				if ((this._Qualification != value))
				{
					this.SendPropertyChanging();
					this._Qualification = value;
					this.SendPropertyChanged("Qualification");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CourseEnrolled", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string CourseEnrolled
		{
			get
			{
				return this._CourseEnrolled;
			}
			set
			{
				if ((this._CourseEnrolled != value))
				{
					this.SendPropertyChanging();
					this._CourseEnrolled = value;
					this.SendPropertyChanged("CourseEnrolled");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CourseDuration", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string CourseDuration
		{
			get
			{
				return this._CourseDuration;
			}
			set
			{
				if ((this._CourseDuration != value))
				{
					this.SendPropertyChanging();
					this._CourseDuration = value;
					this.SendPropertyChanged("CourseDuration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CourseFee", DbType="BigInt NOT NULL")]
		public long CourseFee
		{
			get
			{
				return this._CourseFee;
			}
			set
			{
				if ((this._CourseFee != value))
				{
					this.SendPropertyChanging();
					this._CourseFee = value;
					this.SendPropertyChanged("CourseFee");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstInstallment", DbType="BigInt NOT NULL")]
		public long FirstInstallment
		{
			get
			{
				return this._FirstInstallment;
			}
			set
			{
				if ((this._FirstInstallment != value))
				{
					this.SendPropertyChanging();
					this._FirstInstallment = value;
					this.SendPropertyChanged("FirstInstallment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstInstallmentStatus", DbType="VarChar(15)")]
		public string FirstInstallmentStatus
		{
			get
			{
				return this._FirstInstallmentStatus;
			}
			set
			{
				if ((this._FirstInstallmentStatus != value))
				{
					this.SendPropertyChanging();
					this._FirstInstallmentStatus = value;
					this.SendPropertyChanged("FirstInstallmentStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecondInstallment", DbType="BigInt NOT NULL")]
		public long SecondInstallment
		{
			get
			{
				return this._SecondInstallment;
			}
			set
			{
				if ((this._SecondInstallment != value))
				{
					this.SendPropertyChanging();
					this._SecondInstallment = value;
					this.SendPropertyChanged("SecondInstallment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecondInstallmentStatus", DbType="VarChar(15)")]
		public string SecondInstallmentStatus
		{
			get
			{
				return this._SecondInstallmentStatus;
			}
			set
			{
				if ((this._SecondInstallmentStatus != value))
				{
					this.SendPropertyChanging();
					this._SecondInstallmentStatus = value;
					this.SendPropertyChanged("SecondInstallmentStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BalanceFees", DbType="BigInt")]
		public System.Nullable<long> BalanceFees
		{
			get
			{
				return this._BalanceFees;
			}
			set
			{
				if ((this._BalanceFees != value))
				{
					this.SendPropertyChanging();
					this._BalanceFees = value;
					this.SendPropertyChanged("BalanceFees");
				}
			}
		}
	}
}
namespace InstituteManagementSystem.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=sqlhost.example;Initial Catalog=IMSdb;Integrated Security=True")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string IMSdbConnectionString {
            get {
                return ((string)(this["IMSdbConnectionString"]));
            }
        }
    }
}
