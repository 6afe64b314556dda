#!/usr/bin/env python3
"""Writes the placeholder XACT project files beside this script, in the layout that MonoGame's
AudioEngine, WaveBank and SoundBank read:

  TestAudio.xgs        categories Global, Default, Music, Effects and the cue variable Volume
  TestWave Bank.xwb    one short silent 16-bit mono PCM wave
  TestSound Bank.xsb   one simple cue for each name the game plays, each playing that wave

Run it again after adding a cue name to CUES.
"""
import os
import struct

MUSIC = ["introstuff", "level1", "level2", "level3", "boss", "cutscene1b", "cutscene3",
         "cutscene5", "cutscene7", "cutscene9", "cutscene11"]
EFFECTS = ["airstrike", "beep", "explosion", "gun shot_short", "gunshot", "helicopter3_short",
           "hover", "lazer", "missilelaunch", "nuke", "tank"]
CATEGORIES = ["Global", "Default", "Music", "Effects"]
WAVE_BANK = "TestWave Bank"
RATE = 22050
SAMPLES = RATE // 10
HERE = os.path.dirname(os.path.abspath(__file__))


def write(name, data):
    with open(os.path.join(HERE, name), "wb") as f:
        f.write(data)


def settings():
    """The .xgs: header, categories, variables, then the two name tables."""
    header_size = 4 + 2 * 3 + 4 * 2 + 1 + 2 * 7 + 4 * 11
    cats_offset = header_size
    # Per category: max instances (none), fade in, fade out, instance flags, unknown,
    # volume 0 dB (0xb4), visibility public.
    cats = b"".join(struct.pack("<BHHBHBB", 0xFF, 0, 0, 0, 0, 0xB4, 0x02) for _ in CATEGORIES)
    vars_offset = cats_offset + len(cats)
    # Volume: public (0x1) and per cue instance (0x4).
    variables = struct.pack("<Bfff", 0x05, 0.0, -96.0, 6.0)
    cat_names_offset = vars_offset + len(variables)
    cat_names = b"".join(n.encode() + b"\0" for n in CATEGORIES)
    var_names_offset = cat_names_offset + len(cat_names)
    var_names = b"Volume\0"
    header = struct.pack("<4sHHHIIB", b"XGSF", 45, 42, 0, 0, 0, 3)
    header += struct.pack("<HHHHHHH", len(CATEGORIES), 1, 0x16, 0x16, 0, 0, 0)
    header += struct.pack("<11I", cats_offset, vars_offset, 0, 0, 0, 0,
                          cat_names_offset, var_names_offset, 0, 0, 0)
    assert len(header) == header_size
    return header + cats + variables + cat_names + var_names


def wave_bank():
    """The .xwb, version 46: five segments, bank data, one 24-byte entry, then the wave."""
    data = b"\0\0" * SAMPLES
    bank_offset = 4 + 4 + 4 + 5 * 8
    bank = struct.pack("<ii64siii", 0, 1, WAVE_BANK.encode(), 24, 0, 4)
    entries_offset = bank_offset + len(bank)
    # Mini format: PCM codec 0, one channel, RATE, block align 2, 16-bit.
    fmt = 0 | (1 << 2) | (RATE << 5) | (2 << 23) | (1 << 31)
    entry = struct.pack("<iIiiii", SAMPLES << 4, fmt, 0, len(data), 0, 0)
    data_offset = entries_offset + len(entry)
    segments = [(bank_offset, len(bank)), (entries_offset, len(entry)), (0, 0), (0, 0),
                (data_offset, len(data))]
    header = struct.pack("<4sii", b"WBND", 46, 44)
    header += b"".join(struct.pack("<ii", o, n) for o, n in segments)
    return header + bank + entry + data


def sound_bank():
    """The .xsb: header, bank name, wave bank name, cue names, simple cues, their sounds."""
    cues = [(name, CATEGORIES.index("Music")) for name in MUSIC] + \
           [(name, CATEGORIES.index("Effects")) for name in EFFECTS]
    header_size = 4 + 2 * 3 + 4 * 2 + 1 + 2 * 4 + 1 + 2 * 3 + 4 * 10 + 64
    wave_banks_offset = header_size
    wave_banks = WAVE_BANK.encode().ljust(64, b"\0")
    names_offset = wave_banks_offset + len(wave_banks)
    names = b"\0".join(name.encode() for name, _ in cues) + b"\0"
    simple_offset = names_offset + len(names)
    sounds_offset = simple_offset + 5 * len(cues)
    # A simple sound: flags, category, volume 0 dB, pitch, priority, filter, track 0, bank 0.
    sound_size = 12
    simple = b"".join(struct.pack("<BI", 0, sounds_offset + i * sound_size) for i in range(len(cues)))
    sounds = b"".join(struct.pack("<BHBhBHHB", 0, cat, 0xB4, 0, 0, 0, 0, 0) for _, cat in cues)
    header = struct.pack("<4sHHHIIB", b"SDBK", 45, 43, 0, 0, 0, 1)
    header += struct.pack("<HHHHBHHH", len(cues), 0, 0, len(cues), 1, len(cues), len(names), 0)
    header += struct.pack("<10I", simple_offset, 0, names_offset, 0, 0, 0, wave_banks_offset,
                          0, 0, sounds_offset)
    header += b"TestSound Bank".ljust(64, b"\0")
    assert len(header) == header_size
    return header + wave_banks + names + simple + sounds


write("TestAudio.xgs", settings())
write(WAVE_BANK + ".xwb", wave_bank())
write("TestSound Bank.xsb", sound_bank())
