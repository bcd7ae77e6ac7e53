/*
 * NUnit tests for JobLocker built on Rhino Mocks strict mocks. Calls made on the mocks before
 * ReplayAndVerify are recorded as the expected calls, and the delegate runs the code under test.
 * They establish that Lock returns a JobLock after LockJob succeeds, and a JobNotLocked when
 * locking throws or is switched off.
 */
using System;
using NUnit.Framework;
using AlraLio.Utility;
using AlraLio.Utility.Rhino;
using Rhino.Mocks;
using GenericGUI;

namespace ATSIICore.Jobs
{
	[TestFixture]
	public class TestJobLocker : MockTestClass
	{
		private JobLocker			target;
		private ShowerWaitDialog	shower;
		private IJobDataSource		jobDataSource;
		private IJobInfo			job;


		protected override void SetupImpl()
		{
			jobDataSource	= Mocks.CreateMock<IJobDataSource>();
			shower			= Mocks.CreateMock<ShowerWaitDialog>();
			target			= new JobLocker(jobDataSource, shower);

			job				= Mocks.CreateMock<IJobInfo>();
		}


		[Test]
		public void test_Lock()
		{
			jobDataSource.LockJob(job);

			ReplayAndVerify(delegate
			{
				IJobLock jobLock = target.Lock(job);
				Assert.AreEqual(typeof(JobLock), jobLock.GetType());
			});
		}


		[Test]
		public void test_Lock_failed()
		{
			Exception ex = new Exception();

			jobDataSource.LockJob(job);
			// Makes the recorded LockJob throw ex, which must then reach PopupErrorMessageBox
			// instead of escaping Lock.
			LastCall.Throw(ex);
			shower.PopupErrorMessageBox(ex);

			ReplayAndVerify(delegate
			{
				IJobLock jobLock = target.Lock(job);
				Assert.AreEqual(typeof(JobNotLocked), jobLock.GetType());
			});
		}


		[Test]
		public void test_Lock_withOption_dontLock()
		{
			// Nothing is recorded, so any LockJob call would fail the strict mock.
			ReplayAndVerify(delegate
			{
				IJobLock jobLock = target.Lock(job, false);
				Assert.AreEqual(typeof(JobNotLocked), jobLock.GetType());
			});
		}


		[Test]
		public void test_Lock_withOption_lock()
		{
			jobDataSource.LockJob(job);

			ReplayAndVerify(delegate
			{
				IJobLock jobLock = target.Lock(job, true);
				Assert.AreEqual(typeof(JobLock), jobLock.GetType());
			});
		}
	}
}
