/*
 * NUnit tests for reading measurement files, for the 208-byte test header and for the brake limits
 * in ProcParams. Test files are built by TestSupport in two layouts, 223 and 215, and the same
 * assertions run on both. The limits test changes the shared ProcParams.Instance step by step, so
 * each assertion depends on the setter calls made before it.
 */
using System;
using NUnit.Framework;

namespace welnonix.Tests
{
	[TestFixture]
	public class FileDataTests
	{
		[Test]
		public void ReadsBothLayoutsWithBrakeSensorAndStatistics()
		{
			// Decelerations are stored in hundredths, so 300 reads back as 3 and 400 as 4; forces
			// are not scaled.
			int[] accels = { 0, 2, 100, 300, 200, 1, 400 };
			int[] forces = { 0, 50, 120, 80, -30, 10, 5 };
			// Both layouts must give identical results.
			foreach (int layout in new int[] { 223, 215 })
			{
				callabex520FileData file = new callabex520FileData(TestSupport.TestFile(layout, 0x23, "WA123", accels, forces), "a.dat");

				Assert.AreEqual(BRAKE_TYPE.parkingBrake, file.brakeType, "layout " + layout);
				Assert.AreEqual(3, (int)file.sensorType);
				Assert.AreEqual("WA123", file.pomiarInfo.vrn);
				Assert.AreEqual(4, file.pomiarInfo.VehKind.Int);
				Assert.AreEqual(new DateTime(2026, 12, 1, 17, 50, 0), file.testTime);
				// The raw integer samples stay available next to the scaled values.
				CollectionAssert.AreEqual(accels, file.accelsOrig);
				CollectionAssert.AreEqual(forces, file.forceOrig);
				Assert.AreEqual(3f, file.accels[3], 1e-6);
				Assert.AreEqual(120f, file.force[2]);

				Assert.AreEqual(0f, file.minAcc.value);
				Assert.AreEqual(4f, file.maxAcc.value, 1e-6);
				// The maximum is found over all samples, including index 6 after the averaged run.
				Assert.AreEqual(6, file.maxAcc.arrayIndex);
				Assert.AreEqual(-30f, file.minForce.value);
				Assert.AreEqual(4, file.minForce.arrayIndex);
				Assert.AreEqual(120f, file.maxForce.value);
				// The average covers only the first run above 0.05: 1, 3, 2 at indices 2..4.
				Assert.AreEqual(2f, file.avgAcc.value, 1e-6);
				// Index 1 (0.02) is below 0.05, so the run starts at 2, and index 5 (0.01) ends it
				// at 4.
				Assert.AreEqual(2, file.avgAcc.arrayIndexAvgStart);
				Assert.AreEqual(4, file.avgAcc.arrayIndex);
				// Only the tested brake gets the peak deceleration.
				Assert.AreEqual(4f, file.pomiarInfo.parkingBrake, 1e-6);
				// Brakes that were not tested read -1.
				Assert.AreEqual(-1f, file.pomiarInfo.serviceBrake);
				Assert.AreEqual(-1f, file.pomiarInfo.emergencyBrake);
			}
		}

		[Test]
		public void RejectsOtherLengthsAndReadsAFileWithoutSamples()
		{
			byte[] good = TestSupport.ServiceBrakeFile(223, 500, 300);
			// Three extra bytes make the length match neither layout, so the file is rejected:
			// pomiarInfo and accels both stay null.
			byte[] longer = new byte[good.Length + 3];
			good.CopyTo(longer, 0);
			callabex520FileData rejected = new callabex520FileData(longer, "b.dat");
			Assert.IsNull(rejected.pomiarInfo);
			Assert.IsNull(rejected.accels);
			// A 100-byte buffer is rejected the same way.
			Assert.IsNull(new callabex520FileData(new byte[100], "c.dat").accels);

			// With no samples accels is an empty array, not null; Form1.refreshFileList leaves
			// such files off its list as well.
			callabex520FileData empty = new callabex520FileData(TestSupport.TestFile(223, 0x40, "E1", new int[0], new int[0]), "d.dat");
			Assert.AreEqual(BRAKE_TYPE.emergencyBrake, empty.brakeType);
			Assert.AreEqual(0, empty.accels.Length);
			Assert.AreEqual(EXT_AVG_TYPE.EXT_AVG_AVG, empty.maxAcc.extType);
			// With no samples the extremes keep index -1.
			Assert.AreEqual(-1, empty.maxForce.arrayIndex);
		}

		[Test]
		public void HeaderBytesRoundTrip()
		{
			PomiarInfoFile info = new PomiarInfoFile();
			info.testTime = new DateTime(2025, 3, 4, 5, 6, 0);
			info.vrn = "KR 1234";
			info.vehMark = "Fiat";
			info.vehModel = "Panda";
			info.vehDist = "123456";
			info.drvVar = "0,5";
			info.serviceBrakeTxt = "55.1";
			info.VehKind.Set(7);
			info.Diagnoser.Set(2);
			info.FirstVehReg.Set(-1);
			info.LaunchType.Set(1);
			info.LeverType.Set(0x01020304);

			// The header always serializes to exactly 208 bytes.
			byte[] bytes = info.ToByteArray();
			Assert.AreEqual(208, bytes.Length);
			// IntUChar values are little-endian: VehKind at 28, LeverType at 200.
			Assert.AreEqual(new byte[] { 7, 0, 0, 0 }, new byte[] { bytes[28], bytes[29], bytes[30], bytes[31] });
			Assert.AreEqual(new byte[] { 4, 3, 2, 1 }, new byte[] { bytes[200], bytes[201], bytes[202], bytes[203] });

			PomiarInfoFile back = new PomiarInfoFile();
			Assert.IsTrue(back.FromByteArray(bytes));
			Assert.AreEqual(info.testTime, back.testTime);
			Assert.AreEqual("KR 1234", back.vrn);
			// Texts round trip unchanged; "0,5" is kept as text, not parsed as a number.
			Assert.AreEqual("Panda", back.vehModel);
			Assert.AreEqual("123456", back.vehDist);
			Assert.AreEqual("0,5", back.drvVar);
			Assert.AreEqual("55.1", back.serviceBrakeTxt);
			Assert.AreEqual(7, back.VehKind.Int);
			Assert.AreEqual(2, back.Diagnoser.Int);
			// Negative values survive the round trip.
			Assert.AreEqual(-1, back.FirstVehReg.Int);
			Assert.AreEqual(1, back.LaunchType.Int);
			Assert.AreEqual(0x01020304, back.LeverType.Int);
			// A buffer one byte short is refused.
			Assert.IsFalse(new PomiarInfoFile().FromByteArray(new byte[207]));
		}

		[Test]
		public void LimitsFollowVehiclePeriodLaunchAndLever()
		{
			// The same singleton is changed throughout, so the setters must run in this order.
			ProcParams p = ProcParams.Instance;
			p.setRegDateIdx(FIRST_REG_DATE_ENUM.REG_DATE_VON_1_1_1999_BIS_27_7_2010);
			// getVehicleNames is called after each period change and before picking the vehicle
			// index, because the vehicle list depends on the period.
			p.getVehicleNames();
			p.setLaunchTypeIdx(0);
			p.setLeverTypeIdx(0);
			p.setVehNameListIdx(4);
			// Passenger car before 28-07-2010.
			Assert.AreEqual(50, p.getEfficiencyCoef(0));
			Assert.AreEqual(16, p.getEfficiencyCoef(1));
			Assert.AreEqual(25, p.getEfficiencyCoef(2));
			Assert.AreEqual(50, p.getMaxAccetableForce(0));
			// Launch type 1 lowers the force limit from 50 to 20 for the same vehicle.
			p.setLaunchTypeIdx(1);
			Assert.AreEqual(20, p.getMaxAccetableForce(0));
			Assert.AreEqual(40, p.getMaxAccetableForce(2));

			// L1e after 28-07-2010: forces 40/35/40/20, no emergency brake row.
			p.setRegDateIdx(FIRST_REG_DATE_ENUM.REG_DATE_NACH_28_7_2010);
			p.getVehicleNames();
			p.setVehNameListIdx(0);
			p.setLaunchTypeIdx(0);
			p.setLeverTypeIdx(1);
			Assert.AreEqual(42, p.getEfficiencyCoef(0));
			Assert.AreEqual(25, p.getEfficiencyCoef(1));
			Assert.AreEqual(0, p.getEfficiencyCoef(2));
			Assert.AreEqual(0, p.getMaxAccetableForce(2));
			Assert.AreEqual(35, p.getMaxAccetableForce(0));
			p.setLaunchTypeIdx(1);
			Assert.AreEqual(20, p.getMaxAccetableForce(0));
			p.setLeverTypeIdx(0);
			Assert.AreEqual(40, p.getMaxAccetableForce(0));

			// An older period's shorter list turns category 15 (O3, O4) into its first vehicle,
			// with that vehicle's limits.
			p.setVehNameListIdx(15);
			p.setRegDateIdx(FIRST_REG_DATE_ENUM.REG_DATE_VON_1_1_1999_BIS_27_7_2010);
			p.getVehicleNames();
			Assert.AreEqual(0, p.getVehNameListIdx());
			Assert.AreEqual(38, p.getEfficiencyCoef(0));

			// A file saved in PL keeps period -1: it falls back to the default period.
			p.setRegDateIdx((FIRST_REG_DATE_ENUM)(-1));
			Assert.AreEqual(FIRST_REG_DATE_ENUM.REG_DATE_VON_1_1_1999_BIS_27_7_2010, p.getRegDateIdx());
		}
	}
}
